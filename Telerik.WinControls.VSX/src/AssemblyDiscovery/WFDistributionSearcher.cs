/*
 * A distribution searcher fixed to this product. It searches with one predefined
 * DistributionSearchInfo and turns the results into tokens through a WFDistributionTokenFactory
 * built from that same info. Both objects are created on first read and then reused by the
 * instance, while the last miscellaneous path is read again from a new WFConfiguration on every
 * access.
 */
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.WizardEngine;

namespace Telerik.WinControls.VSX.AssemblyDiscovery
{
    class WFDistributionSearcher : DistributionSearcher
    {
        DistributionSearchInfo searchInfo;
        WFDistributionTokenFactory distributionTokenFactory;

        internal DistributionSearchInfo PredefinedDistributionSearchInfo
        {
            get
            {
                if (searchInfo == null)
                {
                    // The object initializer adds "Bin" and the main assembly name to collections
                    // the DistributionSearchInfo already holds, rather than replacing those
                    // collections.
                    searchInfo = new DistributionSearchInfo
                    {
                        ProductInstallationKeyName = "RadControlsForWinForms",
                        BinaryFileFolderNames = { "Bin" },
                        DistributionIdentifierAssemblyNames = { ConfigurationConstants.WinControlsAssemblyName}
                    };
                }

                return searchInfo;
            }
        }

        internal override string LastSelectedMiscDistributionPath
        {
            get
            {
                // Not cached: each read builds a fresh configuration and returns its stored value.
                WFConfiguration wfConfig = new WFConfiguration();
                return wfConfig.LastSelectedMiscAssembly;
            }
        }

        internal WFDistributionTokenFactory SpecificDistributionTokenFactory
        {
            get
            {
                if (this.distributionTokenFactory == null)
                {
                    // Reads SearchInfo, which resolves to PredefinedDistributionSearchInfo, so the
                    // factory and the searcher share one search description.
                    this.distributionTokenFactory = new WFDistributionTokenFactory(this.SearchInfo);
                }

                return this.distributionTokenFactory;
            }
        }

        internal override DistributionTokenFactory DistributionTokenFactory
        {
            get
            {
                return SpecificDistributionTokenFactory;
            }
        }

        protected override DistributionSearchInfo SearchInfo
        {
            get
            {
                return this.PredefinedDistributionSearchInfo;
            }
        }
    }
}
