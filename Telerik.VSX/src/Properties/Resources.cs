namespace Telerik.VSX.Properties
{
    /// <summary>
    /// The texts the framework shows to the user.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// {0} product name, {1} release title, {2} release version, {3} installed version.
        /// </summary>
        public const string UpdateAvailableFormat = "A newer version of {0} is available: {1} ({2}). The installed version is {3}.";

        /// <summary>
        /// {0} project name, {1} product name, {2} version used, {3} newest version available.
        /// </summary>
        public const string UpgradeAvailableFormat = "Project {0} uses {1} {2}; version {3} is available. Use the upgrade wizard to move to it.";
    }
}
