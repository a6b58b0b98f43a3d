/*
 * A composite distribution filter whose only member is a DistinctDistributionFilter.
 */
using System.Collections.Generic;
using Telerik.VSX.DistributionListing.DistributionDiscovery;

namespace Telerik.WinControls.VSX.AssemblyDiscovery
{
    class WFAssemblyFilterer : CompositeFilter
    {
        List<IDistributionFilter> filters;
        /// <summary>
        /// The list is built once per instance, and Filters returns that same list, so anything
        /// added to it later stays in effect for this filterer.
        /// </summary>
        public WFAssemblyFilterer()
        {
            filters = new List<IDistributionFilter>();

            filters.Add(new DistinctDistributionFilter());
        }

        protected override List<IDistributionFilter> Filters
        {
            get
            {
                return filters;
            }
        }
    }
}
