using System;
using System.Globalization;
using System.Net;
using System.Xml;
using Telerik.VSX.Properties;
using Telerik.VSX.UserSettings;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// Reads the update feed (&lt;Releases&gt;&lt;Release Product Version Internal Title/&gt;...) and
    /// tells the user when the product has a release newer than the installed version.
    /// </summary>
    public class UpdateChecker
    {
        private readonly ProductInfo product;
        private readonly Version installedVersion;
        private readonly GeneralUserSettings settings;
        private readonly INotificationManager notificationManager;

        public UpdateChecker(IServiceProvider serviceProvider, ProductInfo product, Version installedVersion, GeneralUserSettings settings)
        {
            this.product = product;
            this.installedVersion = installedVersion;
            this.settings = settings;
            notificationManager = new StatusBarNotificationManager(serviceProvider);
        }

        /// <summary>
        /// Takes the product's newest release (internal builds only when the settings allow them)
        /// and notifies if it is newer than the installed version. An unreachable feed is passed
        /// over in silence.
        /// </summary>
        public void CheckForUpdate()
        {
            XmlDocument feed = new XmlDocument();
            try
            {
                using (WebClient client = new WebClient())
                {
                    feed.LoadXml(client.DownloadString(settings.UpdateFeedUrl));
                }
            }
            catch (WebException)
            {
                return;
            }

            XmlElement newest = null;
            Version newestVersion = null;
            foreach (XmlElement release in feed.SelectNodes("/Releases/Release"))
            {
                bool isInternal = bool.Parse(release.GetAttribute("Internal"));
                if (release.GetAttribute("Product") != product.Code || (isInternal && !settings.ShouldUseInternalBuilds))
                {
                    continue;
                }

                Version version = new Version(release.GetAttribute("Version"));
                if (newestVersion == null || version > newestVersion)
                {
                    newest = release;
                    newestVersion = version;
                }
            }

            if (newestVersion != null && newestVersion > installedVersion)
            {
                notificationManager.Notify(string.Format(CultureInfo.InvariantCulture, Resources.UpdateAvailableFormat, product.Name, newest.GetAttribute("Title"), newestVersion, installedVersion));
            }
        }
    }
}
