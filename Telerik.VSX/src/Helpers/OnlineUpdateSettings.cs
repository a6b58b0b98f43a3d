using System;
using Telerik.VSX.UserSettings;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Decides from the user settings whether a product's online update check is due.
    /// </summary>
    public class OnlineUpdateSettings
    {
        private readonly GeneralUserSettings settings;
        private readonly string productCode;

        public OnlineUpdateSettings(GeneralUserSettings settings, string productCode)
        {
            this.settings = settings;
            this.productCode = productCode;
        }

        /// <summary>
        /// True when checks are on and at least PerProductUpdateCheckInterval days have passed
        /// since the product's last check; the time of this check is then recorded.
        /// </summary>
        public bool CheckShouldCheckForOnlineUpdates()
        {
            if (!settings.ShouldCheckForOnlineUpdates)
            {
                return false;
            }

            DateTime now = DateTime.Now;
            if (now - settings.GetLastUpdateCheck(productCode) < TimeSpan.FromDays(settings.PerProductUpdateCheckInterval))
            {
                return false;
            }

            settings.SetLastUpdateCheck(productCode, now);
            return true;
        }
    }
}
