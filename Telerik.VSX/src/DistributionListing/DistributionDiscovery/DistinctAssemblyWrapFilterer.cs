using System.Collections.Generic;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Drops the distributions whose main assembly (its full name) an earlier one already has.
    /// </summary>
    public class DistinctAssemblyWrapFilterer : IDistributionFilter
    {
        public void ApplyTo(IList<DistributionToken> tokens)
        {
            HashSet<string> assemblies = new HashSet<string>();
            for (int i = 0; i < tokens.Count; i++)
            {
                if (!assemblies.Add(tokens[i].MainAssembly.AssemblyName.FullName))
                {
                    tokens.RemoveAt(i--);
                }
            }
        }
    }
}
