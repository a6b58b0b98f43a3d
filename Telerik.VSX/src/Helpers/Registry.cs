using System.Collections.Generic;
using Microsoft.Win32;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Reads where the vendor's products are installed: HKEY_LOCAL_MACHINE\SOFTWARE\Telerik\&lt;product&gt;\&lt;version&gt;,
    /// value "InstallDir", in the 64-bit and the 32-bit (Wow6432Node) part of the registry.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// The 64-bit path is read first, so its folders come first in the results.
        /// </summary>
        private static readonly string[] VendorKeyPaths = { @"SOFTWARE\Telerik", @"SOFTWARE\Wow6432Node\Telerik" };

        /// <summary>
        /// The install folders of every version of the product, each once.
        /// </summary>
        public static List<string> GetInstallDirsForKey(string productKeyName)
        {
            List<string> installDirs = new List<string>();
            foreach (string vendorKeyPath in VendorKeyPaths)
            {
                // A product missing under one path is skipped there; the other path is still read.
                using (RegistryKey productKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(vendorKeyPath + "\\" + productKeyName))
                {
                    if (productKey == null)
                    {
                        continue;
                    }

                    foreach (string version in productKey.GetSubKeyNames())
                    {
                        using (RegistryKey versionKey = productKey.OpenSubKey(version))
                        {
                            // A value that is missing, not a string or empty is ignored.
                            string installDir = versionKey.GetValue("InstallDir") as string;
                            // A folder listed under both paths is kept once. Contains compares
                            // case-sensitively, so paths differing only in case both stay.
                            if (!string.IsNullOrEmpty(installDir) && !installDirs.Contains(installDir))
                            {
                                installDirs.Add(installDir);
                            }
                        }
                    }
                }
            }

            return installDirs;
        }

        /// <summary>
        /// The install folders of all the vendor's products.
        /// </summary>
        public static List<string> GetInstallDirs()
        {
            List<string> installDirs = new List<string>();
            foreach (string vendorKeyPath in VendorKeyPaths)
            {
                using (RegistryKey vendorKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(vendorKeyPath))
                {
                    if (vendorKey == null)
                    {
                        continue;
                    }

                    foreach (string product in vendorKey.GetSubKeyNames())
                    {
                        // Each product name reads both paths again, so a product under both keys
                        // yields its folders twice. The Contains check drops the repeats.
                        foreach (string installDir in GetInstallDirsForKey(product))
                        {
                            if (!installDirs.Contains(installDir))
                            {
                                installDirs.Add(installDir);
                            }
                        }
                    }
                }
            }

            return installDirs;
        }
    }
}
