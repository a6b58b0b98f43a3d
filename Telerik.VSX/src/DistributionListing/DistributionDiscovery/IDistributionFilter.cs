using System.Collections.Generic;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Changes a list of distributions in place: drops, keeps or orders them.
    /// </summary>
    public interface IDistributionFilter
    {
        void ApplyTo(IList<DistributionToken> tokens);
    }
}
