using System.Collections.Generic;
using Telerik.VSX.Internal;

namespace Telerik.VSX.DistributionListing
{
    /// <summary>
    /// Accepts what all its filters accept.
    /// </summary>
    public class CompositeAssemblyFilter : IAssemblyFilter
    {
        private readonly List<IAssemblyFilter> assemblyFilters = new List<IAssemblyFilter>();

        /// <summary>
        /// The live list, not a copy; filters are added through it.
        /// </summary>
        public List<IAssemblyFilter> AssemblyFilters
        {
            get { return assemblyFilters; }
        }

        /// <summary>
        /// With no filters every assembly is accepted. Checking stops at the first filter that
        /// refuses.
        /// </summary>
        public bool IsAccepted(AssemblyWrap assembly)
        {
            foreach (IAssemblyFilter filter in assemblyFilters)
            {
                if (!filter.IsAccepted(assembly))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
