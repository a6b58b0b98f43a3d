using System;
using System.Drawing;
using Telerik.VSX.ConfigurationRelated;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.WizardEngine.ScenarioManagement;
using Telerik.VSX.WizardEngine.UI;
using Telerik.WizardFramework;

namespace Telerik.VSX.WizardFramework
{
    /// <summary>
    /// Runs the toolbox scenario of the configuration's Toolbox folder. The wizard gets the load
    /// information of the newest main assembly already in the toolbox as pre-wizard data, under
    /// "MainAssemblyLoadInformation".
    /// </summary>
    public abstract class ToolboxConfiguratorBase
    {
        private const string FormTitle = "Toolbox Configuration Wizard";

        protected WizardContext context;

        private readonly Icon icon;
        private readonly Bitmap background;

        /// <summary>
        /// The service provider is not kept: the context holds it.
        /// </summary>
        protected ToolboxConfiguratorBase(IServiceProvider serviceProvider, WizardContext context, Icon icon, Bitmap background)
        {
            this.context = context;
            this.icon = icon;
            this.background = background;
        }

        /// <summary>
        /// Shows the toolbox wizard and, on Finish, runs its actions.
        /// </summary>
        public void Configure()
        {
            ProjectManagementScenarioPath path = context.Configuration.ProjectManagementFolders.Toolbox;
            ScenarioDefinition scenario = ScenarioDefinition.Deserialize(path.ScenarioDescriptionFile);
            scenario.SetBaseFolder(path.Folder);

            PropertyDataDictionary preWizardData = new PropertyDataDictionary();
            preWizardData[WizardValueNames.MainAssemblyLoadInformation] = PropertyData.Create(GetLatestToolboxAssemblyLoadInfo());

            context.LogService.Reset();
            new ScenarioDefinitionExecutor(scenario, context, WizardForm.Create(FormTitle, icon, background, context.DTE), preWizardData).ExecuteScenario();
        }

        /// <summary>
        /// The load information of the newest main assembly in the toolbox; null when there is none.
        /// </summary>
        protected abstract string GetLatestToolboxAssemblyLoadInfo();
    }
}
