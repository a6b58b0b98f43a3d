/*
 * Toolbox configurator for the WinForms controls. The base receives a project-less
 * WFWizardContext, the ConfigureToolbox image and the wizard background, and the constructor fills
 * the control resolver. The override reports the load information of the newest toolbox assembly
 * found through the DTE.
 */
using System;

namespace Telerik.WinControls.VSX.ProjectConfigurators
{
    using Telerik.VSX.Helpers;
    using Telerik.VSX.WizardFramework;    
    using Telerik.WinControls.VSX.Helpers;
    using Telerik.WinControls.VSX.Properties;

    internal class WFToolboxConfigurator : ToolboxConfiguratorBase
    {        
        public WFToolboxConfigurator(IServiceProvider serviceProvider)
            : base(serviceProvider, new WFWizardContext(null, serviceProvider), Resources.ConfigureToolbox, Resources.WizardFormBackground)
        {            
            WFControlResolverPopulator.PopulateControlResolver();
        }

        protected override string GetLatestToolboxAssemblyLoadInfo()
        {
            ToolboxItemsSeeker seeker = new ToolboxItemsSeeker(context.DTE);
            return seeker.GetLatestAssemblyLoadInfo(ConfigurationConstants.WinControlsAssemblyName);
        }
    }
}
