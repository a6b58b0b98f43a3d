using System;
using System.IO;
using Microsoft.Win32;
using Telerik.VSX.CommandStateResolving;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.UserSettings;
using Telerik.WinControls.VSX;
using VisualStudioHost;
using VSLangProj;

namespace VsxHost
{
    /// <summary>
    /// Does the host's part for the extension: builds the host stand-in with a solution of two
    /// projects (WinApp, a plain WinForms application, and OldApp, on the suite's older version),
    /// loads the extension's start, runs the command given, and prints the host's state after.
    /// Usage: VsxHost COMMAND [PROJECT]
    ///   load                                    the extension's checks on load
    ///   Convert|Configure|Upgrade|Toolbox|StyleBuilder   a menu command for PROJECT (default WinApp)
    ///   item [outside]                          the item template wizard for PROJECT, or for a folder outside it
    ///   newproject                              the project template wizard (both phases) for a new project NewApp
    ///   set ID VALUE                            a user setting, as the host's options page sets it
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: VsxHost load|Convert|Configure|Upgrade|Toolbox|StyleBuilder|item [outside]|newproject|set ID VALUE [PROJECT]");
                return 2;
            }

            if (args[0] == "set")
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(GeneralUserSettings.RegistryKeyPath))
                {
                    key.SetValue(args[1], args[2]);
                }
                return 0;
            }

            string oldSuite = Path.Combine(FindRepositoryRoot(), "stubs", "Suite", "bin", "dist", "2012.1.215.0", "Bin", "Telerik.WinControls.dll");
            VsHost host = new VsHost();
            EnvDTE.Project winApp = host.AddProject("WinApp", prjOutputType.prjOutputTypeWinExe, "System", "System.Windows.Forms");
            EnvDTE.Project oldApp = host.AddProject("OldApp", prjOutputType.prjOutputTypeWinExe, "System", "System.Windows.Forms", oldSuite);
            EnvDTE.Project selected = args.Length > 1 && args[args.Length - 1] == "OldApp" ? oldApp : winApp;
            host.Select(selected);

            WinControlsPackage package = new WinControlsPackage(host.ServiceProvider);
            switch (args[0])
            {
                case "load":
                    package.OnLoad();
                    break;
                case "item":
                    if (args.Length > 1 && args[1] == "outside")
                    {
                        host.SelectItem(selected, "Outside", false);
                    }
                    package.RunItemWizard("RadForm1", "WinForms", "RadForm");
                    break;
                case "newproject":
                    bool collected = package.RunStarted(TargetFramework.Net40);
                    Console.WriteLine("Data collected: " + collected);
                    EnvDTE.Project newApp = host.AddProject("NewApp", prjOutputType.prjOutputTypeWinExe, "System", "System.Windows.Forms");
                    if (collected)
                    {
                        Console.WriteLine("Project configured: " + package.ProjectFinishedGenerating(newApp));
                    }
                    break;
                default:
                    CommandState state = package.GetCommandState(args[0]);
                    Console.WriteLine("{0} for {1}: visible {2}, enabled {3}", args[0], selected.Name, state.Visible, state.Enabled);
                    if (state.Enabled)
                    {
                        package.Execute(args[0]);
                    }
                    break;
            }

            Console.Write(host.Describe());
            return 0;
        }

        private static string FindRepositoryRoot()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(folder, "BackEnd.slnx")))
            {
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            return folder;
        }
    }
}
