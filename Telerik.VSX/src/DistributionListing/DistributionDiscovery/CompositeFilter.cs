using System.Collections.Generic;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Applies its filters one after the other.
    /// </summary>
    public abstract class CompositeFilter : IDistributionFilter
    {
        protected abstract List<IDistributionFilter> Filters { get; }

        /// <summary>
        /// Every filter changes the same list in place, so the order of Filters matters. With no
        /// filters the list is left as it is.
        /// </summary>
        public void ApplyTo(IList<DistributionToken> tokens)
        {
            foreach (IDistributionFilter filter in Filters)
            {
                filter.ApplyTo(tokens);
            }
        }
    }
}
