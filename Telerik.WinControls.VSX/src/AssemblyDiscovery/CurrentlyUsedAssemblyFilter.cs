/*
 * Points the shared currently-used-assembly filter at this product by naming
 * ConfigurationConstants.WinControlsAssemblyName as its main assembly; the wizard context goes
 * straight to the base.
 */
using Telerik.VSX.WizardEngine;

namespace Telerik.WinControls.VSX.AssemblyDiscovery
{
    class CurrentlyUsedAssemblyFilter : Telerik.VSX.DistributionListing.DistributionDiscovery.CurrentlyUsedAssemblyFilter
    {
        public CurrentlyUsedAssemblyFilter(WizardContext context) : base(context) { }

        protected override string MainAssemblyName
        {
            get
            {
                return Telerik.WinControls.VSX.ConfigurationConstants.WinControlsAssemblyName;
            }
        }
    }
}
