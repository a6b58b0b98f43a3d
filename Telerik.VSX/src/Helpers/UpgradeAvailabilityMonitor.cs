using System;
using System.Collections.Generic;
using System.Globalization;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.VSX.Properties;
using VSLangProj;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Tells the user which projects of a solution reference an older version of the monitored
    /// assembly than the newest distribution available.
    /// </summary>
    public abstract class UpgradeAvailabilityMonitor
    {
        private readonly IList<DistributionToken> availableDistributions;
        private readonly INotificationManager notificationManager;
        private readonly string productName;
        private readonly string referenceToMonitor;

        /// <summary>
        /// Reports through the host's status bar.
        /// </summary>
        protected UpgradeAvailabilityMonitor(IList<DistributionToken> availableDistributions, IServiceProvider serviceProvider, string productName, string referenceToMonitor)
            : this(availableDistributions, new StatusBarNotificationManager(serviceProvider), productName, referenceToMonitor)
        {
        }

        protected UpgradeAvailabilityMonitor(IList<DistributionToken> availableDistributions, INotificationManager notificationManager, string productName, string referenceToMonitor)
        {
            this.availableDistributions = availableDistributions;
            this.notificationManager = notificationManager;
            this.productName = productName;
            this.referenceToMonitor = referenceToMonitor;
        }

        /// <summary>
        /// Whether a project on clientVersion should move to latestVersion.
        /// </summary>
        protected abstract bool IsClientVersionOutdated(Version latestVersion, Version clientVersion);

        /// <summary>
        /// Notifies once for each project of the solution whose reference is outdated.
        /// </summary>
        public void CheckForUpgrades(EnvDTE.Solution solution)
        {
            // Only the highest version among the distributions counts.
            Version latestVersion = null;
            foreach (DistributionToken distribution in availableDistributions)
            {
                if (latestVersion == null || distribution.Version > latestVersion)
                {
                    latestVersion = distribution.Version;
                }
            }

            // Without distributions there is nothing to compare against, so no notice is given.
            if (latestVersion == null)
            {
                return;
            }

            foreach (EnvDTE.Project project in solution.Projects)
            {
                // Projects whose Object is not a VSProject, or that lack the monitored reference,
                // are skipped.
                VSProject vsProject = project.Object as VSProject;
                Reference reference = vsProject == null ? null : vsProject.References.Find(referenceToMonitor);
                if (reference != null && IsClientVersionOutdated(latestVersion, new Version(reference.Version)))
                {
                    // Format arguments: 0 project name, 1 product, 2 referenced version, 3 latest
                    // version.
                    notificationManager.Notify(string.Format(CultureInfo.InvariantCulture, Resources.UpgradeAvailableFormat, project.Name, productName, reference.Version, latestVersion));
                }
            }
        }
    }
}
