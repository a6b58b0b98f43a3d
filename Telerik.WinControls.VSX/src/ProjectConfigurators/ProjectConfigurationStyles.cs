/*
 * Builds the ProjectConfigurationStyle bundles that drive the configure, convert, upgrade and
 * new-project wizards, each holding a scenario, a wizard form, pre-wizard data and a wizard
 * context. Every factory creates a WFWizardContext, which wraps the first selected project except
 * for a new project, where it gets a null project and the chosen target framework. The context's
 * configuration names the scenario folder for that wizard kind, and GetScenario loads the
 * definition from it. WizardForm.Create then builds the window from a title, an image resource and
 * the shared background. Pre-wizard data differ: configure reads the project's main assembly
 * reference, upgrade adds the DTE version and a .NET 2.0 target framework, and convert and new
 * project start empty.
 */
using System;
using System.Text;

namespace Telerik.WinControls.VSX.ProjectConfigurators
{
    using Telerik.VSX;
    using Telerik.VSX.Distribution;
    using Telerik.VSX.Helpers;
    using Telerik.VSX.ProjectConfiguration;
    using Telerik.VSX.WizardEngine;
    using Telerik.VSX.WizardEngine.UI;
    using Telerik.WinControls.VSX.AssemblyDiscovery;
    using Telerik.WinControls.VSX.Helpers;
    using Telerik.WinControls.VSX.Properties;
    using Telerik.WizardFramework;
    using Telerik.WizardFramework.ScenarioDriven;    

    internal class ProjectConfigurationStyles
    {
        /// <summary>
        /// Used only by the two upgrade factories; configure, convert and new project all share
        /// ConfigureFormTitle.
        /// </summary>
        private const string UpgradeFormTitle = "Solution Upgrade Wizard";
        private const string ConfigureFormTitle = "Project Configuration Wizard";

        /// <summary>
        /// Its pre-wizard data read the project's reference to the assembly named by
        /// ConfigurationConstants.WinControlsAssemblyName, so the selected project is expected to
        /// already have that reference.
        /// </summary>
        public static ProjectConfigurationStyle ProjectConfiguration(IServiceProvider serviceProvider)
        {
            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);

            WFWizardContext context = new WFWizardContext(project, serviceProvider);
            IScenarioDef scenario = GetScenario(context.Configuration.ProjectManagementFolders.Configure);

            return new ProjectConfigurationStyle
                       {
                           Scenario = scenario,
                           WizardForm = WizardForm.Create(ConfigureFormTitle, Resources.ConfigureProject, Resources.WizardFormBackground, context.DTE),                           
                           PreWizardData = GetExistingProjectPreWizardData(context),
                           WizardContext = context
                       };
        }        

        /// <summary>
        /// Same setup as ProjectConfiguration but with the Convert scenario folder, the
        /// ConvertProject image and an empty pre-wizard dictionary.
        /// </summary>
        public static ProjectConfigurationStyle ProjectConversion(IServiceProvider serviceProvider)
        {
            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);

            WFWizardContext context = new WFWizardContext(project, serviceProvider);
            IScenarioDef scenario = GetScenario(context.Configuration.ProjectManagementFolders.Convert);

            return new ProjectConfigurationStyle()
                     {
                         Scenario = scenario,
                         WizardForm = WizardForm.Create(ConfigureFormTitle, Resources.ConvertProject, Resources.WizardFormBackground, context.DTE),                         
                         PreWizardData = new PropertyDataDictionary(),
                         WizardContext = context
                     };
        }

        public static ProjectConfigurationStyle ProjectUpgrade(IServiceProvider serviceProvider)
        {
            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);

            WFWizardContext context = new WFWizardContext(project, serviceProvider);
            
            IScenarioDef scenario = GetScenario(context.Configuration.ProjectManagementFolders.Upgrade);

            return new ProjectConfigurationStyle()
                     {
                         Scenario = scenario,
                         WizardForm = WizardForm.Create(UpgradeFormTitle, Resources.UpgradeProject, Resources.WizardFormBackground, context.DTE),                         
                         PreWizardData = GetProjectUpgradePreWizardData(context),
                         WizardContext = context
                     };
        }

        public static ProjectConfigurationStyle ProjectUpgrade(IServiceProvider serviceProvider, IPropertyDataDictionary additionalPreWizardData)
        {
            ProjectWrap project = ProjectWrapFactory.Instance.GetForFirstSelectedProject(serviceProvider);

            WFWizardContext context = new WFWizardContext(project, serviceProvider);
            
            IScenarioDef scenario = GetScenario(context.Configuration.ProjectManagementFolders.Upgrade);
            // The default upgrade values are built first, and Dispatcher.MergePropertyData
            // combines the caller's dictionary with them; preWizardData, not
            // additionalPreWizardData, is what the style carries afterwards.
            IPropertyDataDictionary preWizardData = GetProjectUpgradePreWizardData(context);
            Dispatcher.MergePropertyData(preWizardData, additionalPreWizardData);
            
            return new ProjectConfigurationStyle()
            {
                Scenario = scenario,
                WizardForm = WizardForm.Create(UpgradeFormTitle, Resources.UpgradeProject, Resources.WizardFormBackground, context.DTE),                
                PreWizardData = preWizardData,
                WizardContext = context
            };
        }

        /// <summary>
        /// No project exists yet, so the context is built from a null project and the caller's
        /// target framework.
        /// </summary>
        public static ProjectConfigurationStyle NewProject(IServiceProvider serviceProvider, Telerik.VSX.Internal.ProjectManagement.TargetFramework targetFramework)
        {
            WFWizardContext context = new WFWizardContext(null, serviceProvider, targetFramework);
            IScenarioDef scenario = GetScenario(context.Configuration.ProjectManagementFolders.NewProject);

            return new ProjectConfigurationStyle
            {
                Scenario = scenario,
                WizardForm = WizardForm.Create(ConfigureFormTitle, Resources.NewProject, Resources.WizardFormBackground, context.DTE),                
                PreWizardData = new PropertyDataDictionary(),
                WizardContext = context
            };
        }

        /// <summary>
        /// The description file and the base folder come from the same configuration entry, so the
        /// returned definition stays tied to the folder it was read from.
        /// </summary>
        private static IScenarioDef GetScenario(Telerik.VSX.ConfigurationRelated.ProjectManagementScenarioPath path)
        {
            Telerik.VSX.WizardEngine.Configuration.ScenarioDefinition scenario = Telerik.VSX.WizardEngine.Configuration.ScenarioDefinition.Deserialize(path.ScenarioDescriptionFile);
            scenario.SetBaseFolder(path.Folder);

            return scenario;
        }

        private static IPropertyDataDictionary GetExistingProjectPreWizardData(WizardContext context)
        {
            PropertyDataDictionary propertyData = new PropertyDataDictionary();
            Telerik.VSX.Internal.AssemblyWrap mainAssembly = context.Project.GetAssemblyReference(Telerik.WinControls.VSX.ConfigurationConstants.WinControlsAssemblyName).GetAssemblyReference();
            string mainAssemblyLoadInformation = mainAssembly.LoadInformation;

            if (mainAssembly.Type == Telerik.VSX.Internal.AssemblyWrapType.Managed)
            {
                string platformPart = ", processorArchitecture=MSIL";
                if (!mainAssemblyLoadInformation.EndsWith(platformPart))
                {
                    mainAssemblyLoadInformation = string.Format("{0}{1}", mainAssemblyLoadInformation, platformPart);
                }
            }

            // These key names match the ones WFScenarioManager puts in its template data; keep
            // them consistent across both paths.
            propertyData["MainAssemblyLoadInformation"] = PropertyData.Create(mainAssemblyLoadInformation);
            propertyData["DteVersion"] = PropertyData.Create(context.DTE.Version);
            
            return propertyData;
        }

        /// <summary>
        /// Reads no project references; it carries only the DTE version and TargetFramework.Net20,
        /// stored as a TargetFramework value rather than text.
        /// </summary>
        private static IPropertyDataDictionary GetProjectUpgradePreWizardData(WFWizardContext context)
        {
            PropertyDataDictionary propertyData = new PropertyDataDictionary();
            propertyData["DteVersion"] = PropertyData.Create(context.DTE.Version);
            propertyData["Net20TargetFramework"] = PropertyData.Create(Telerik.VSX.Internal.ProjectManagement.TargetFramework.Net20);
            return propertyData;
        }
    }
}
