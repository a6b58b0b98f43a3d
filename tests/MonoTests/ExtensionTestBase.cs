using System;
using System.IO;
using EnvDTE;
using Microsoft.Win32;
using Telerik.VSX.UserSettings;
using Telerik.WinControls.VSX;
using VisualStudioHost;
using VSLangProj;
using Xunit;

[CollectionDefinition("Extension", DisableParallelization = true)]
public class ExtensionCollection
{
}

/// <summary>
/// A test of the extension in the host stand-in: each starts with the suite stand-in's two
/// versions installed (nothing else registered) and the user settings cleared but for the update
/// feed, which points at the feed stand-in.
/// </summary>
[Collection("Extension")]
public abstract class ExtensionTestBase
{
    public const string Old = "2012.1.215.0";
    public const string New = "2012.2.608.0";

    protected static readonly string Root = FindRoot();
    protected readonly VsHost Host = new VsHost();
    protected readonly WinControlsPackage Package;

    protected ExtensionTestBase()
    {
        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Telerik", false);
        Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Wow6432Node\Telerik", false);
        SuiteInstaller.Main(new[] { Dist(Old), Dist(New) });
        Registry.CurrentUser.DeleteSubKeyTree(GeneralUserSettings.RegistryKeyPath, false);
        SetSetting("UpdateFeedUrl", new Uri(Path.Combine(Root, "stubs", "updates", "feed.xml")).AbsoluteUri);
        Package = new WinControlsPackage(Host.ServiceProvider);
    }

    protected static string Dist(string version)
    {
        return Path.Combine(Root, "stubs", "Suite", "bin", "dist", version);
    }

    protected static string SuiteAssembly(string version, string name = "Telerik.WinControls")
    {
        return Path.Combine(Dist(version), "Bin", name + ".dll");
    }

    protected static void SetSetting(string id, object value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GeneralUserSettings.RegistryKeyPath))
        {
            key.SetValue(id, value.ToString());
        }
    }

    /// <summary>A WinForms application; on the suite's main assembly of that version if one is given.</summary>
    protected Project AddApp(string name, string suiteVersion = null, prjOutputType type = prjOutputType.prjOutputTypeWinExe)
    {
        return suiteVersion == null ? Host.AddProject(name, type, "System", "System.Windows.Forms")
            : Host.AddProject(name, type, "System", "System.Windows.Forms", SuiteAssembly(suiteVersion));
    }

    /// <summary>The project's reference of that name: "version token", or null.</summary>
    protected static string Ref(Project project, string name)
    {
        Reference reference = ((VSProject)project.Object).References.Find(name);
        return reference == null ? null : reference.Version + " " + reference.PublicKeyToken;
    }

    private static string FindRoot()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(folder, "BackEnd.slnx")))
        {
            folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
        }
        return folder;
    }
}
