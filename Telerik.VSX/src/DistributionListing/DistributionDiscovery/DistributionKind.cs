namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Where a distribution was found: an installation's binary folder, a binary folder of the
    /// installation built for another runtime (such as Bin40), or a folder the user picked.
    /// </summary>
    public enum DistributionKind
    {
        Installation,
        Retargeted,
        Custom
    }
}
