using System;
using System.IO;
using Telerik.VSX.Internal;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Makes the token of a distribution folder; the product gives its name and the titles.
    /// </summary>
    public abstract class DistributionTokenFactory
    {
        protected DistributionTokenFactory(DistributionSearchInfo searchInfo)
        {
            SearchInfo = searchInfo;
        }

        protected DistributionSearchInfo SearchInfo { get; private set; }

        /// <summary>
        /// The short name of the distributed product.
        /// </summary>
        protected abstract string DistributionName { get; }

        protected abstract string GetDistributionTitle(Version version, DistributionKind kind, DistributionConfiguration configuration);

        /// <summary>
        /// The token of the folder, from the first identifier assembly it holds; null when it
        /// holds none.
        /// </summary>
        public DistributionToken CreateToken(string folder, DistributionKind kind)
        {
            foreach (string assemblyName in SearchInfo.DistributionIdentifierAssemblyNames)
            {
                string path = Path.Combine(folder, assemblyName + ".dll");
                if (File.Exists(path))
                {
                    AssemblyWrap mainAssembly = AssemblyWrap.FromFile(path);
                    DistributionConfiguration configuration = DistributionConfiguration.FromAssemblyFile(path);
                    string title = GetDistributionTitle(mainAssembly.AssemblyName.Version, kind, configuration);

                    return new DistributionToken(title, kind, configuration, mainAssembly, folder);
                }
            }

            return null;
        }
    }
}
