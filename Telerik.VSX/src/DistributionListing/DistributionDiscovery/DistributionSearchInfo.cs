using System.Collections.Generic;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// What marks a product's distributions: the registry key of its installations, the names of
    /// the binary folders in them, and the assemblies that identify a distribution folder.
    /// </summary>
    public class DistributionSearchInfo
    {
        private readonly List<string> binaryFileFolderNames = new List<string>();
        private readonly List<string> distributionIdentifierAssemblyNames = new List<string>();

        public string ProductInstallationKeyName { get; set; }

        public List<string> BinaryFileFolderNames
        {
            get { return binaryFileFolderNames; }
        }

        public List<string> DistributionIdentifierAssemblyNames
        {
            get { return distributionIdentifierAssemblyNames; }
        }
    }
}
