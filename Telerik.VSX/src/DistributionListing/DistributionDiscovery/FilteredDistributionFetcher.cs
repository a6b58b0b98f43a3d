using System.Collections.Generic;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// The distributions a searcher finds, passed through a filter.
    /// </summary>
    public static class FilteredDistributionFetcher
    {
        public static IList<DistributionToken> GetFilteredDistributions(DistributionSearcher searcher, IDistributionFilter filter)
        {
            IList<DistributionToken> distributions = searcher.GetDistributions();
            filter.ApplyTo(distributions);
            return distributions;
        }
    }
}
