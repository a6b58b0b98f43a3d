using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Telerik.WinControls.VSX
{
    using Telerik.VSX.CommandStateResolving;
    using Telerik.VSX.DistributionListing.DistributionDiscovery;
    using Telerik.VSX.Internal.ProjectManagement;
    using Telerik.WinControls.VSX.AssemblyDiscovery;
    using Telerik.WinControls.VSX.CommandStateResolving;
    using Telerik.WinControls.VSX.Helpers;
    using Telerik.WinControls.VSX.ProjectConfigurators;
    using Telerik.WinControls.VSX.TemplateProcessing;

    /// <summary>
    /// The class the host creates: it runs the checks on load, gives the state of the extension's
    /// menu commands and runs them, and starts the item and project template wizards.
    /// </summary>
    public class WinControlsPackage
    {
        private static readonly Dictionary<string, CommandType> commands = new Dictionary<string, CommandType>
        {
            { "Convert", CommandType.ConvertProject },
            { "Configure", CommandType.ConfigureProject },
            { "Upgrade", CommandType.UpgradeProject },
            { "Toolbox", CommandType.ConfigureToolbox },
            { "StyleBuilder", WinCommandType.LaunchStyleBuilder }
        };

        private readonly IServiceProvider serviceProvider;
        private NewProjectConfigurator newProjectConfigurator;

        public WinControlsPackage(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        /// <summary>
        /// The names of the menu commands, for GetCommandState and Execute.
        /// </summary>
        public static IEnumerable<string> CommandNames
        {
            get { return commands.Keys; }
        }

        /// <summary>
        /// Checks for a newer release online, then tells which projects of the solution use an
        /// older installed version than the newest one.
        /// </summary>
        public void OnLoad()
        {
            UpdateCheckLauncher.CheckForUpdates(serviceProvider);

            IList<DistributionToken> distributions = FilteredDistributionFetcher.GetFilteredDistributions(new WFDistributionSearcher(), new UpdateCheckerAssemblyFilter());
            EnvDTE.DTE dte = (EnvDTE.DTE)serviceProvider.GetService(typeof(EnvDTE.DTE));
            new UpgradeAvailabilityMonitor(distributions, serviceProvider, GlobalConstants.RadControlsForWinFormsProductName, ConfigurationConstants.WinControlsAssemblyName).CheckForUpgrades(dte.Solution);
        }

        /// <summary>
        /// The state of a menu command for the first selected project.
        /// </summary>
        public CommandState GetCommandState(string command)
        {
            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);
            return new WinCommandStateResolver(project).GetCommandState(commands[command]);
        }

        /// <summary>
        /// Runs a menu command for the first selected project.
        /// </summary>
        public void Execute(string command)
        {
            StreamlinedProjectConfiguration configuration = new StreamlinedProjectConfiguration(serviceProvider);
            switch (command)
            {
                case "Convert":
                    configuration.StartConvertWizard();
                    break;
                case "Configure":
                    configuration.StartConfigureWizard();
                    break;
                case "Upgrade":
                    configuration.StartUpgradeWizard();
                    break;
                case "Toolbox":
                    new WFToolboxConfigurator(serviceProvider).Configure();
                    break;
                case "StyleBuilder":
                    Process.Start(ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider).StyleBuilderPath);
                    break;
            }
        }

        /// <summary>
        /// The item template wizard: runs the scenario for the item added to the selected project.
        /// </summary>
        public void RunItemWizard(string itemName, string scenarioPath, string scenarioName)
        {
            WFScenarioManager.Launch(serviceProvider, itemName, scenarioPath, scenarioName);
        }

        /// <summary>
        /// The project template wizard's first phase, before the project exists: collects the data.
        /// </summary>
        /// <returns><value>true</value>, if the user finished the wizard.</returns>
        public bool RunStarted(TargetFramework targetFramework)
        {
            newProjectConfigurator = new NewProjectConfigurator(serviceProvider, targetFramework);
            return newProjectConfigurator.TryCollectData();
        }

        /// <summary>
        /// The project template wizard's second phase: configures the generated project.
        /// </summary>
        public bool ProjectFinishedGenerating(EnvDTE.Project project)
        {
            return newProjectConfigurator.TryFinishProjectGeneration(project);
        }
    }
}
