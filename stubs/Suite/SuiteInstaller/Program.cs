// Stand-in for the control suite's installer: registers (or with --uninstall removes) distribution
// folders under HKLM\SOFTWARE\Telerik\RadControlsForWinForms\<version>, value InstallDir = the
// folder holding Bin; the version is read from Bin/Telerik.WinControls.dll.
// Usage: mono SuiteInstaller.exe [--uninstall] <distributionRoot>...  (MONO_REGISTRY_PATH moves the registry)
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

public static class SuiteInstaller
{
    public const string ProductKey = @"SOFTWARE\Telerik\RadControlsForWinForms";

    public static int Main(string[] args)
    {
        bool uninstall = args.Length > 0 && args[0] == "--uninstall";
        if (args.Length == (uninstall ? 1 : 0))
        {
            Console.Error.WriteLine("Usage: SuiteInstaller.exe [--uninstall] <distributionRoot>...");
            return 2;
        }

        using (RegistryKey product = Registry.LocalMachine.CreateSubKey(ProductKey))
        {
            for (int i = uninstall ? 1 : 0; i < args.Length; i++)
            {
                string root = Path.GetFullPath(args[i]);
                string version = AssemblyName.GetAssemblyName(Path.Combine(root, "Bin", "Telerik.WinControls.dll")).Version.ToString();
                if (uninstall)
                {
                    product.DeleteSubKeyTree(version, false);
                }
                else
                {
                    using (RegistryKey key = product.CreateSubKey(version))
                    {
                        key.SetValue("InstallDir", root);
                    }
                }
                Console.WriteLine("{0} {1} at {2}", uninstall ? "Uninstalled" : "Installed", version, root);
            }
        }
        return 0;
    }
}
