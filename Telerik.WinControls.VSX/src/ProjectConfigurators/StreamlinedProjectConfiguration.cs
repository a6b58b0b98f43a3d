/*
 * Starts the streamlined wizards for the selected project. Each Start method asks
 * ProjectConfigurationStyles for the matching style and passes it, with PrepareWizard as the
 * callback, to the inherited LaunchWizard. The callback fills the control resolver and resets the
 * log service of the style's context.
 */
using System;

namespace Telerik.WinControls.VSX.ProjectConfigurators
{
    using Telerik.VSX.ProjectConfiguration;
    using Telerik.WinControls.VSX.Helpers;
    using Telerik.WizardFramework;

    /// <summary>
    /// Responsible for starting the streamlined project configuration wizard.
    /// </summary>
    internal class StreamlinedProjectConfiguration : Telerik.VSX.ProjectConfiguration.StreamlinedProjectConfiguration
    {
        /// <summary>
        /// Kept from construction and handed to every style factory, which uses it to find the
        /// selected project and the DTE.
        /// </summary>
        private IServiceProvider serviceProvider;

        public StreamlinedProjectConfiguration(IServiceProvider serviceProvider)
        {            
            this.serviceProvider = serviceProvider;
        }

        public void StartConvertWizard()
        {
            ProjectConfigurationStyle options = ProjectConfigurationStyles.ProjectConversion(serviceProvider);
            LaunchWizard(options, PrepareWizard);
        }

        public void StartConfigureWizard()
        {
            ProjectConfigurationStyle options = ProjectConfigurationStyles.ProjectConfiguration(serviceProvider);
            LaunchWizard(options, PrepareWizard);
        }        

        /// <summary>
        /// The extra values are merged with the standard upgrade data; the parameterless overload
        /// uses those defaults alone.
        /// </summary>
        public void StartUpgradeWizard(IPropertyDataDictionary preWizardData)
        {
            ProjectConfigurationStyle options = ProjectConfigurationStyles.ProjectUpgrade(serviceProvider, preWizardData);
            LaunchWizard(options, PrepareWizard);
        }

        public void StartUpgradeWizard()
        {
            ProjectConfigurationStyle options = ProjectConfigurationStyles.ProjectUpgrade(serviceProvider);
            LaunchWizard(options, PrepareWizard);
        }      

        /// <summary>
        /// Public so it can be handed to LaunchWizard; it resets only the log service of the given
        /// style's own context.
        /// </summary>
        public void PrepareWizard(ProjectConfigurationStyle options)
        {            
            WFControlResolverPopulator.PopulateControlResolver();
            options.WizardContext.LogService.Reset();
        }
    }
}
