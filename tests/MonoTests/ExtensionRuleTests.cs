using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.Win32;
using Telerik.VSX;
using Telerik.VSX.Actions;
using Telerik.VSX.CommandStateResolving;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Helpers;
using Telerik.VSX.Internal;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.Internal.TypeResolution;
using Telerik.VSX.UserSettings;
using Telerik.VSX.WizardFramework;
using Telerik.WinControls.VSX;
using Telerik.WizardFramework;
using VSLangProj;
using Xunit;
using static Wizard;

/// <summary>
/// The rules the extension's jobs rest on, through its start or the framework's public types.
/// </summary>
public class ExtensionRuleTests : ExtensionTestBase
{
    /// <summary>A distribution's title less its build configuration.</summary>
    private const string Title = "RadControls for WinForms, v.{0} [{1}]";

    /// <summary>
    /// Besides the two installations: a third install folder, registered in the 32-bit view only,
    /// with a retargeted Bin40, an empty Bin35 and a Docs folder; the first installation again in
    /// the 32-bit view; and the folder last picked by hand: one holding a main assembly newer than
    /// any installed, or the newer installation's own main assembly. The chooser lists each
    /// folder once and preselects the newest installed; the toolbox lists what is found.
    /// </summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WizardsListTheDistributionsFoundWithTheirKinds(bool pickedNewest)
    {
        string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        foreach (string folder in new[] { "Bin40", "Bin35", "Docs", "Picked" })
        {
            Directory.CreateDirectory(Path.Combine(root, folder));
        }
        File.Copy(SuiteAssembly(New), Path.Combine(root, "Bin40", "Telerik.WinControls.dll"));
        File.Copy(SuiteAssembly(New), Path.Combine(root, "Docs", "Telerik.WinControls.dll"));
        // A main assembly with version 2099.1.0.0 is newer than any installed distribution.
        AssemblyBuilder picked = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("Picked") { Version = new Version(2099, 1, 0, 0) },
            AssemblyBuilderAccess.Save, Path.Combine(root, "Picked"));
        picked.DefineDynamicModule("Picked", "Telerik.WinControls.dll");
        picked.Save("Telerik.WinControls.dll");
        // The subkey name is the version; its InstallDir value points at the folder.
        RegisterInstallDir("2099.1.0.0", root);
        RegisterInstallDir(Old, Dist(Old));
        // In one case the setting is a folder, in the other the newer installation's main assembly
        // file.
        SetSetting("WinControlsLastSelectedMiscAssembly", pickedNewest ? Path.Combine(root, "Picked") : SuiteAssembly(New));
        Host.Select(AddApp("WinApp"));
        List<string> listed = null, toolbox = null;
        string chosen = null;

        Run(() => Package.Execute("Convert"), Read("distributionList", (items, selected) => { listed = items; chosen = selected; }), Click("cancelButton"));
        Run(() => Package.Execute("Toolbox"), Read("distributionList", (items, selected) => toolbox = items), Click("cancelButton"));
        // Deleted before the asserts, so the folder goes even when an assert fails.
        Directory.Delete(root, true);

        string[] installed = { string.Format(Title, Old, "Installation"), string.Format(Title, New, "Installation"), string.Format(Title, New, "Retargeted") };
        string custom = string.Format(Title, pickedNewest ? "2099.1.0.0" : New, "Custom");
        // The comparison ignores order. Plain drops the "(...)" part, so titles compare without
        // their build configuration.
        Assert.Equal(installed.Concat(pickedNewest ? new[] { custom } : new string[0]).OrderBy(t => t), listed.Select(Plain).OrderBy(t => t));
        // The toolbox lists the picked folder in both cases, while the chooser above lists it only
        // when it is newer.
        Assert.Equal(installed.Concat(new[] { custom }).OrderBy(t => t), toolbox.Select(Plain).OrderBy(t => t));
        // The newest installation is preselected even when a newer picked folder is listed.
        Assert.Equal(string.Format(Title, New, "Installation"), Plain(chosen));
    }

    [Theory]
    [InlineData(prjOutputType.prjOutputTypeWinExe, "System.Windows.Forms", null, "Convert Toolbox")]
    [InlineData(prjOutputType.prjOutputTypeLibrary, "System.Windows.Forms", null, "Toolbox")]
    [InlineData(prjOutputType.prjOutputTypeExe, "System.Windows.Forms", null, "Toolbox")]
    [InlineData(prjOutputType.prjOutputTypeWinExe, "System.Drawing", null, "Toolbox")]
    [InlineData(prjOutputType.prjOutputTypeLibrary, "System.Windows.Forms", "installed", "Configure Upgrade Toolbox StyleBuilder")]
    [InlineData(prjOutputType.prjOutputTypeWinExe, "System.Windows.Forms", "uninstalled", "Configure Upgrade Toolbox")]
    public void CommandsShownForAProject(prjOutputType type, string framework, string suite, string shown)
    {
        List<string> references = new List<string> { "System", framework };
        if (suite != null)
        {
            references.Add(SuiteAssembly(Old));
        }
        // Uninstalling the old distribution hides StyleBuilder but keeps Configure and Upgrade for
        // a project that still references it.
        if (suite == "uninstalled")
        {
            SuiteInstaller.Main(new[] { "--uninstall", Dist(Old) });
        }
        Host.Select(Host.AddProject("App", type, references.ToArray()));

        List<string> enabled = WinControlsPackage.CommandNames.Where(command =>
        {
            CommandState state = Package.GetCommandState(command);
            // For every command, visibility and enabling go together.
            Assert.Equal(state.Visible, state.Enabled);
            return state.Enabled;
        }).ToList();

        // Convert appears only for a WinExe that references System.Windows.Forms and not the
        // suite.
        Assert.Equal(shown, string.Join(" ", enabled));
    }

    /// <summary>
    /// With "System" as the product's mask and System.dll's token, only the references that have
    /// both go (System.Drawing has another token, mscorlib the token but not the mask).
    /// </summary>
    [Fact]
    public void UpdateReferencesRemovesOnlyTheReferencesWithTheMaskAndTheToken()
    {
        Project project = Host.AddProject("App", prjOutputType.prjOutputTypeWinExe, "System", "System.Drawing", "System.Windows.Forms", "mscorlib", SuiteAssembly(Old));
        PropertyDataDictionary values = new PropertyDataDictionary();
        values["Distribution"] = PropertyData.Create(new DistributionToken("t", DistributionKind.Installation, null,
            AssemblyWrap.FromFile(SuiteAssembly(New)), Path.Combine(Dist(New), "Bin")));
        values["Assemblies"] = PropertyData.Create(new List<AssemblyWrap> { AssemblyWrap.FromFile(SuiteAssembly(New, "Telerik.WinControls.UI")) });

        Assert.True(new SystemReferencesAction().Execute(new Context(new Wrap(project), Host.ServiceProvider), values));

        // The kept references stay in place; the ticked assembly is appended, then the main
        // assembly, even though it was not in the list.
        Assert.Equal(new[] { "System.Drawing", "mscorlib", "Telerik.WinControls.UI", "Telerik.WinControls" },
            ((VSProject)project.Object).References.Cast<Reference>().Select(r => r.Name));
        Assert.Equal(New + " 5bb2a467cbec794e", Ref(project, "Telerik.WinControls"));
    }

    [Theory]
    [InlineData(1, 1.5, true)]
    [InlineData(3, 2, false)]
    [InlineData(3, 4, true)]
    public void UpdateCheckIsDueOnceTheIntervalHasPassedAndThenRecorded(int intervalDays, double lastCheckDaysAgo, bool due)
    {
        // Worked cases: interval 1, last 1.5 days ago, due; interval 3, 2 days ago, not due;
        // interval 3, 4 days ago, due.
        Settings settings = new Settings { ShouldCheckForOnlineUpdates = true, PerProductUpdateCheckInterval = intervalDays };
        settings.SetLastUpdateCheck("RCWF", DateTime.Now.AddDays(-lastCheckDaysAgo));
        OnlineUpdateSettings online = new OnlineUpdateSettings(settings, "RCWF");

        Assert.Equal(due, online.CheckShouldCheckForOnlineUpdates());
        // The first call records the check, so a call right after it is never due.
        Assert.False(online.CheckShouldCheckForOnlineUpdates());
    }

    /// <summary>
    /// The feed's newest public release is 2012.3.1017.0, then an internal build 2012.3.1107.0,
    /// and another product's 2013.1.0.0.
    /// </summary>
    [Theory]
    [InlineData(false, null)]
    [InlineData(true, "A newer version of RadControls for WinForms is available: Q3 2012 internal build (2012.3.1107.0). The installed version is 2012.3.1017.0.")]
    public void UpdateCheckTakesInternalBuildsOnlyWhenAllowed(bool internalBuilds, string notice)
    {
        Settings settings = new Settings { ShouldUseInternalBuilds = internalBuilds };

        // The installed version equals the newest public release, so only the later internal build
        // can produce a notice. Another product's newer release is ignored.
        new UpdateChecker(Host.ServiceProvider, new ProductInfo("RadControls for WinForms", "RCWF", null), new Version("2012.3.1017.0"), settings).CheckForUpdate();

        Assert.Equal(notice == null ? new string[0] : new[] { notice }, Host.StatusTexts);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TypeResolverGivesTheShortNamesTypeOfTheAssemblyAddedFirst(bool testsFirst)
    {
        // The constructor is not public, so the instance is created through reflection.
        TypeResolver resolver = (TypeResolver)Activator.CreateInstance(typeof(TypeResolver), true);
        Assembly tests = typeof(WizardForm).Assembly, framework = typeof(TypeResolver).Assembly;
        resolver.SafeAddAssembly(testsFirst ? tests : framework);
        resolver.SafeAddAssembly(testsFirst ? framework : tests);
        // Adding the tests assembly again does not move it ahead of the one added first.
        resolver.SafeAddAssembly(tests);

        // A short name goes to the first assembly added that has it; a full name is unambiguous.
        Assert.Equal(testsFirst ? typeof(WizardForm) : typeof(Telerik.VSX.WizardEngine.UI.WizardForm), resolver.ResolveType("WizardForm"));
        Assert.Equal(typeof(Telerik.VSX.WizardEngine.UI.WizardForm), resolver.ResolveType("Telerik.VSX.WizardEngine.UI.WizardForm"));
        Assert.Throws<TypeResolutionException>(() => resolver.ResolveType("NoSuchType"));
    }

    private static string Plain(string title)
    {
        // Removes the " (word)" part, for example "v.X (Debug) [Installation]" becomes "v.X
        // [Installation]".
        return Regex.Replace(title, @" \(\w*\)", string.Empty);
    }

    private static void RegisterInstallDir(string version, string folder)
    {
        // The Wow6432Node path puts the key in the 32-bit registry view.
        using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Telerik\RadControlsForWinForms\" + version))
        {
            key.SetValue("InstallDir", folder);
        }
    }

    /// <summary>A type of the same short name as the framework's wizard window.</summary>
    private class WizardForm
    {
    }

    private class SystemReferencesAction : UpdateReferencesAction
    {
        protected override string ReferenceNameMask => "System";

        protected override string ProductPublicKeyToken => "b77a5c561934e089";

        protected override string MainAssemblyShortName => "Telerik.WinControls";
    }

    private class Settings : GeneralUserSettings
    {
        public override string LastSelectedMiscAssembly { get; set; }

        public override bool ShouldCheckForOnlineUpdates { get; set; }

        public override bool ShouldUseInternalBuilds { get; set; }

        public override int PerProductUpdateCheckInterval { get; set; }
    }

    private class Context : WizardContextUIComponentsBase
    {
        public Context(IProjectWrap project, IServiceProvider serviceProvider) : base(project, serviceProvider)
        {
        }

        protected override ConfigurationBase CreateConfiguration() => null;

        protected override ProductInfo GetProductInfo() => new ProductInfo("Tests", "T", null);
    }

    private class Wrap : ProjectWrapUIComponentsBase
    {
        public Wrap(Project project) : base(project)
        {
        }

        public override bool IsSupportedProject => true;

        public override string TelerikControlsAssemblyName => "Telerik.WinControls";

        public override TargetFramework DistributionTargetFramework => TargetFramework.Net40;

        protected override void ResetReferenceDependencies()
        {
        }
    }
}
