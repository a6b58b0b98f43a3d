using System.Collections.Generic;
using System.Linq;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Leaves the installed distributions (not the Custom one), without repeats, newest first.
    /// </summary>
    public class UpdateCheckerAssemblyFilter : CompositeFilter
    {
        /// <summary>
        /// Order matters: Custom entries go first, then repeats. Sorting comes last, so the newest
        /// ends at index 0.
        /// </summary>
        private readonly List<IDistributionFilter> filters = new List<IDistributionFilter>
        {
            new InstalledFilter(),
            new DistinctDistributionFilter(),
            new NewestFirstFilter()
        };

        protected override List<IDistributionFilter> Filters
        {
            get { return filters; }
        }

        private class InstalledFilter : IDistributionFilter
        {
            public void ApplyTo(IList<DistributionToken> tokens)
            {
                for (int i = 0; i < tokens.Count; i++)
                {
                    if (tokens[i].Kind == DistributionKind.Custom)
                    {
                        // i-- keeps the next token, which shifts down into slot i, from being
                        // skipped.
                        tokens.RemoveAt(i--);
                    }
                }
            }
        }

        private class NewestFirstFilter : IDistributionFilter
        {
            public void ApplyTo(IList<DistributionToken> tokens)
            {
                // OrderByDescending is stable, so equal versions keep their earlier order. The
                // list is refilled in place because callers hold it.
                List<DistributionToken> sorted = tokens.OrderByDescending(token => token.Version).ToList();
                tokens.Clear();
                foreach (DistributionToken token in sorted)
                {
                    tokens.Add(token);
                }
            }
        }
    }
}
