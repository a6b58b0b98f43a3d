/*
 * Names distributions of this product: DistributionName returns the product code constant, and
 * GetDistributionTitle fills the title format.
 */
using System;
using Telerik.VSX.DistributionListing.DistributionDiscovery;

namespace Telerik.WinControls.VSX.AssemblyDiscovery
{
    public class WFDistributionTokenFactory : DistributionTokenFactory
    {
        const string TitleFormatString = "RadControls for WinForms, v.{0} ({1}) [{2}]";

        public WFDistributionTokenFactory(DistributionSearchInfo searchInfo) : base(searchInfo) { }

        protected override string DistributionName
        {
            get
            {
                return GlobalConstants.RadControlsForWinFormsProductCode;
            }
        }

        protected override string GetDistributionTitle(Version version, DistributionKind kind, DistributionConfiguration configuration)
        {
            // Arguments are passed in the order version, configuration, kind, so the version lands
            // in {0}, the configuration in the parentheses at {1} and the kind in the brackets at
            // {2}.
            return string.Format(TitleFormatString, version, configuration, kind);
        }
    }
}
