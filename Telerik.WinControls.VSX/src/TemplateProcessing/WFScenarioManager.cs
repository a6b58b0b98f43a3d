/*
 * Launches an item-template scenario wizard for the selected project. Launch fills the control
 * resolver. If the selected item lies outside the first selected project, it shows a message box
 * and stops. Otherwise it builds a WFWizardContext, finds the scenario under the configured
 * control scenarios folder by folder and scenario name, and runs it through
 * ScenarioDefinitionExecutor. The executor receives template data holding the item name, the DTE
 * version, the scenario's base folder and the main assembly's load information. That load
 * information comes from the project's reference or, when there is none, from the latest
 * distribution found.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Telerik.WinControls.VSX.TemplateProcessing
{
    using Telerik.VSX;
    using Telerik.VSX.Distribution;
    using Telerik.VSX.DistributionListing.DistributionDiscovery;
    using Telerik.VSX.Helpers;
    using Telerik.VSX.Internal.ProjectManagement;
    using Telerik.VSX.WizardEngine;
    using Telerik.VSX.WizardEngine.ScenarioManagement;
    using Telerik.VSX.WizardEngine.UI;
    using Telerik.WinControls.VSX.AssemblyDiscovery;
    using Telerik.WinControls.VSX.Helpers;
    using Telerik.WinControls.VSX.Properties;    
    using Telerik.WizardFramework;
    using Telerik.WizardFramework.ScenarioDriven;
    using Telerik.WizardFramework.UI;
        
    internal class WFScenarioManager
    {
        private const string ErrorMessageTitle = "Unable to launch item template wizard";
        private const string ProjectItemNotInProjectMessage = "Scenario wizard not available. The selected folder is not part of the project.";                

        public static void Launch(IServiceProvider serviceProvider, string itemName, string scenarioPath, string scenarioName)
        {
            WFControlResolverPopulator.PopulateControlResolver();

            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);            
            SolutionExplorerWrap selectedSolution = new SolutionExplorerWrap(serviceProvider.GetService(typeof(EnvDTE.DTE)) as EnvDTE80.DTE2);

            // The check applies only when a project item is selected; with no item selected, the
            // wizard proceeds against the first selected project.
            if (selectedSolution.ProjectItemSelected && !selectedSolution.SelectedProjectItem.ContainedInProject(project))
            {
                MessageBox.Show(ProjectItemNotInProjectMessage, ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }                
            
            WFWizardContext context = new WFWizardContext(project, serviceProvider);            
            FileBasedScenarioFolder scenarioFolder = new FileBasedScenarioFolder(context.Configuration.ControlScenariosFolderPath);
            
            // scenarioPath names a direct subfolder of the scenarios folder and scenarioName a
            // scenario within it, both matched exactly by ScenarioFolderNavigator.
            IScenarioDef scenario = GetScenario(scenarioPath, scenarioName, scenarioFolder);            
            // DteVersion and MainAssemblyLoadInformation use the same keys as the pre-wizard data
            // in ProjectConfigurationStyles; ItemName and TemplateFolder are specific to item
            // templates.
            PropertyDataDictionary templateCallData = new PropertyDataDictionary();
            templateCallData.Add("ItemName", PropertyData.Create(itemName));
            templateCallData.Add("DteVersion", PropertyData.Create(context.DTE.Version));
            templateCallData.Add("TemplateFolder", PropertyData.Create(scenario.BaseFolderPath));
            templateCallData.Add("MainAssemblyLoadInformation", PropertyData.Create(GetMainAssemblyLoadInformation(project)));

            ScenarioDefinitionExecutor executor = new ScenarioDefinitionExecutor(scenario, context, CreateWizardForm(context), templateCallData);
            executor.ExecuteScenario();
        }

        private static IWizardUI CreateWizardForm(WizardContext context)
        {
            return WizardForm.Create("Scenario Wizard", Resources.AddScenario, Resources.WizardFormBackground, context.DTE);
        }

        private static IScenarioDef GetScenario(string scenarioPath, string scenarioName, IScenarioFolder scenarioFolder)
        {
            ScenarioFolderNavigator navigator = new ScenarioFolderNavigator(scenarioFolder);
            return navigator.GetScenario(scenarioPath, scenarioName);
        }

        /// <summary>
        /// Uses the version the project already references. Only when the project has no reference
        /// to the main assembly does it fall back to the latest distribution found, which may yield
        /// an empty string.
        /// </summary>
        private static string GetMainAssemblyLoadInformation(ProjectWrap project)
        {            
            ProjectAssemblyReferenceBase assemblyReference = project.GetAssemblyReference(Telerik.WinControls.VSX.ConfigurationConstants.WinControlsAssemblyName);
            string loadInformation = string.Empty;

            if (assemblyReference == null)
            {
                loadInformation = GetLatestDistribution();
            }
            else
            {
                loadInformation = assemblyReference.GetAssemblyReference().LoadInformation;
            }

            return loadInformation;
        }

        private static string GetLatestDistribution()
        {
            // The list is filtered by UpdateCheckerAssemblyFilter, and its first entry is taken as
            // the latest. With no entries the result is string.Empty, which goes into the template
            // data unchanged.
            IList<DistributionToken> latestDistribution = FilteredDistributionFetcher.GetFilteredDistributions(new WFDistributionSearcher(), new UpdateCheckerAssemblyFilter());

            if (latestDistribution.Count > 0)
            {
                return latestDistribution[0].GetLoadInformation();
            }

            return string.Empty;
        }
    }
}
