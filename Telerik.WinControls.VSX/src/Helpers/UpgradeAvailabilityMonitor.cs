/*
 * Supplies the shared upgrade monitor with its rule for an outdated version. Both constructors
 * pass straight through to the base, one taking a service provider and the other a notification
 * manager.
 */
using System;
using System.Collections.Generic;
using Telerik.VSX.Helpers;
using Telerik.VSX.Properties;
using Telerik.VSX.DistributionListing.DistributionDiscovery;

namespace Telerik.WinControls.VSX.Helpers
{
    class UpgradeAvailabilityMonitor : Telerik.VSX.Helpers.UpgradeAvailabilityMonitor
    {
        public UpgradeAvailabilityMonitor(IList<DistributionToken> availableDistributions, IServiceProvider serviceProvider, string productName, string referenceToMonitor) : base(availableDistributions, serviceProvider, productName, referenceToMonitor) { }

        public UpgradeAvailabilityMonitor(IList<DistributionToken> availableDistributions, INotificationManager notificationManager, string productName, string referenceToMonitor) : base(availableDistributions, notificationManager, productName, referenceToMonitor) { }

        protected override bool IsClientVersionOutdated(Version latestVersion, Version clientVersion)
        {
            // Only a strictly newer version counts: latest 2.1 against client 2.0 is outdated,
            // while equal versions are not. Version compares components in order, so 1.10 is newer
            // than 1.9.
            return latestVersion > clientVersion;
        }
    }
}
