using System;
using System.Globalization;
using Microsoft.Win32;

namespace Telerik.VSX.UserSettings
{
    /// <summary>
    /// A product's user settings, kept as invariant text under one key of the current user's
    /// registry (value name = setting id).
    /// </summary>
    public abstract class GeneralUserSettings
    {
        /// <summary>
        /// The key under HKEY_CURRENT_USER that holds the settings.
        /// </summary>
        public const string RegistryKeyPath = @"Software\Telerik\VSX";

        private const string UpdateFeedUrlSettingId = "UpdateFeedUrl";
        private const string LastUpdateCheckSettingIdPrefix = "LastUpdateCheck";
        private const string DefaultUpdateFeedUrl = "http://www.controlsvendor.example/updates/feed.xml";

        public abstract string LastSelectedMiscAssembly { get; set; }

        public abstract bool ShouldCheckForOnlineUpdates { get; set; }

        public abstract bool ShouldUseInternalBuilds { get; set; }

        /// <summary>
        /// The days that must pass between two update checks of one product.
        /// </summary>
        public abstract int PerProductUpdateCheckInterval { get; set; }

        /// <summary>
        /// The address of the update feed.
        /// </summary>
        public string UpdateFeedUrl
        {
            get { return GetValue<string>(UpdateFeedUrlSettingId, DefaultUpdateFeedUrl); }
            set { SetValue(UpdateFeedUrlSettingId, value); }
        }

        /// <summary>
        /// When the update check of the product last ran; DateTime.MinValue if never.
        /// </summary>
        public DateTime GetLastUpdateCheck(string productCode)
        {
            string value = GetValue<string>(LastUpdateCheckSettingIdPrefix + productCode, null);
            return value == null ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public void SetLastUpdateCheck(string productCode, DateTime time)
        {
            SetValue(LastUpdateCheckSettingIdPrefix + productCode, time.ToString("o", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The stored value of the setting, or defaultValue when it was never set.
        /// </summary>
        public T GetValue<T>(string id, T defaultValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryKeyPath))
            {
                object value = key == null ? null : key.GetValue(id);
                if (value == null)
                {
                    return defaultValue;
                }

                return (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
            }
        }

        public void SetValue(string id, object value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryKeyPath))
            {
                key.SetValue(id, Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }
    }
}
