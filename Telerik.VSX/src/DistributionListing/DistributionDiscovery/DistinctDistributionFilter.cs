using System.Collections.Generic;
using System.IO;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Drops the repeats of a distribution (the same folder found again), keeping the first.
    /// </summary>
    public class DistinctDistributionFilter : IDistributionFilter
    {
        public void ApplyTo(IList<DistributionToken> tokens)
        {
            HashSet<string> folders = new HashSet<string>();
            for (int i = 0; i < tokens.Count; i++)
            {
                if (!folders.Add(Path.GetFullPath(tokens[i].Folder).TrimEnd(Path.DirectorySeparatorChar)))
                {
                    tokens.RemoveAt(i--);
                }
            }
        }
    }
}
