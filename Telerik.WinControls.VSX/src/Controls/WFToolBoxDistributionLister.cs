/*
 * Feeds the toolbox distribution lister with this product's distributions.
 */
using System.Collections.Generic;
using Telerik.VSX.Controls;
using Telerik.VSX.Internal;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;
using Telerik.WinControls.VSX.AssemblyDiscovery;
using Telerik.WizardFramework;
using Telerik.VSX.WizardEngine.Controls;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using System.Windows.Forms;

namespace Telerik.WinControls.VSX.Controls
{
    class WFToolBoxDistributionLister : ToolBoxDistributionLister
    {
        public WFToolBoxDistributionLister(FieldInfo fieldInfo) : base(fieldInfo) { }

        protected override IList<DistributionToken> GetAvailableDistributions(WizardContext context)
        {
            // A new searcher is made on each call, and the wizard context is not used. The tokens
            // are returned exactly as the searcher gives them, with no duplicate filter or update
            // filter applied.
            WFDistributionSearcher distributionSearcher = new WFDistributionSearcher();
            return distributionSearcher.GetDistributions();
        }
    }
}
