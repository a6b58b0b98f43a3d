using System;
using System.Collections.Generic;
using System.IO;
using Telerik.VSX.Helpers;

namespace Telerik.VSX.DistributionListing.DistributionDiscovery
{
    /// <summary>
    /// Finds a product's distributions: the binary folders of its registered installations, then
    /// the folder the user last picked by hand.
    /// </summary>
    public abstract class DistributionSearcher
    {
        /// <summary>
        /// The folder (or an assembly file in it) the user last picked; empty when none.
        /// </summary>
        internal abstract string LastSelectedMiscDistributionPath { get; }

        internal abstract DistributionTokenFactory DistributionTokenFactory { get; }

        protected abstract DistributionSearchInfo SearchInfo { get; }

        /// <summary>
        /// In each installation folder, a subfolder named exactly as a binary folder name gives an
        /// Installation, one named with a suffix after it (such as Bin40) a Retargeted
        /// distribution; the picked folder gives a Custom one. Folders without an identifier
        /// assembly give none.
        /// </summary>
        public IList<DistributionToken> GetDistributions()
        {
            List<DistributionToken> tokens = new List<DistributionToken>();

            foreach (string installDir in Registry.GetInstallDirsForKey(SearchInfo.ProductInstallationKeyName))
            {
                if (!Directory.Exists(installDir))
                {
                    continue;
                }

                string[] folders = Directory.GetDirectories(installDir);
                Array.Sort(folders, StringComparer.Ordinal);
                foreach (string folder in folders)
                {
                    string folderName = Path.GetFileName(folder);
                    foreach (string binaryFolderName in SearchInfo.BinaryFileFolderNames)
                    {
                        if (folderName.StartsWith(binaryFolderName, StringComparison.OrdinalIgnoreCase))
                        {
                            DistributionKind kind = folderName.Length == binaryFolderName.Length ? DistributionKind.Installation : DistributionKind.Retargeted;
                            AddToken(tokens, folder, kind);
                            break;
                        }
                    }
                }
            }

            string miscPath = LastSelectedMiscDistributionPath;
            if (!string.IsNullOrEmpty(miscPath))
            {
                AddToken(tokens, File.Exists(miscPath) ? Path.GetDirectoryName(miscPath) : miscPath, DistributionKind.Custom);
            }

            return tokens;
        }

        private void AddToken(List<DistributionToken> tokens, string folder, DistributionKind kind)
        {
            DistributionToken token = DistributionTokenFactory.CreateToken(folder, kind);
            if (token != null)
            {
                tokens.Add(token);
            }
        }
    }
}
