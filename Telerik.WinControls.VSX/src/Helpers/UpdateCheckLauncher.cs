/*
 * Runs an online update check for this product. It reads the user settings and stops early unless
 * they call for a check. It then finds the installed distributions, filters them with
 * UpdateCheckerAssemblyFilter and takes the version of the first one left. That version, the
 * product info and the same settings object are handed to an UpdateChecker, which performs the
 * check.
 */
using System;
using System.Collections.Generic;
using Telerik.VSX.Helpers;
using Telerik.WinControls.VSX.AssemblyDiscovery;
using System.Resources;
using Telerik.VSX.DistributionListing.DistributionDiscovery;
using Telerik.WinControls.VSX.UserSettings;

namespace Telerik.WinControls.VSX.Helpers
{
    class UpdateCheckLauncher
    {
        public static void CheckForUpdates(IServiceProvider serviceProvider)
        {
            // get settings and make sure that the check should be run
            UserSettings.UserSettings settings = new UserSettings.UserSettings();
            OnlineUpdateSettings onlineSettings = new OnlineUpdateSettings(settings, GlobalConstants.RadControlsForWinFormsProductCode);
            if (!onlineSettings.CheckShouldCheckForOnlineUpdates())
            {
                return;
            }

            // get the currently installed version of the extensions
            Version installedVersion;
            WFDistributionSearcher searcher = new WFDistributionSearcher();
            IList<DistributionToken> distributions = searcher.GetDistributions();

            UpdateCheckerAssemblyFilter filter = new UpdateCheckerAssemblyFilter();
            filter.ApplyTo(distributions);

            if (distributions.Count > 0)
            {
                // Uses the first remaining token; its place in the list is whatever order the
                // searcher and the filter leave.
                installedVersion = distributions[0].Version;
            }
            else
            {
                // With no distribution found, the installed version is 0.0.
                installedVersion = new Version();
            }

            // create and run the update checker
            UpdateChecker updateChecker = new UpdateChecker(serviceProvider, WFProductInfo.Get(), installedVersion, settings);
            updateChecker.CheckForUpdate();
        }
    }
}
