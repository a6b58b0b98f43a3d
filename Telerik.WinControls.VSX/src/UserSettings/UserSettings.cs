/*
 * Stores the WinForms-specific general settings. Each property reads with GetValue under a fixed
 * id and a default, and writes with SetValue under the same id. Two properties carry
 * UserSettingInfo, which gives each a caption, the group, a default, a sort order and a subgroup;
 * the other two have no attribute.
 */
using System;

namespace Telerik.WinControls.VSX.UserSettings
{
    using Telerik.VSX.UserSettings;
    
    internal class UserSettings : GeneralUserSettings
    {
        private const string GroupName = "General\\WinForms";

        private const string LastSelectedMiscAssemblySettingId = "WinControlsLastSelectedMiscAssembly";
        private const string PerProductUpdateCheckIntervalSettingId = "WinControlsPerProductUpdateCheckInterval";
        private const string ShouldCheckForOnlineUpdatesSettingId = "WinControlsShouldCheckForOnlineUpdates";
        private const string ShouldUseInternalBuildsSettingId = "WinControlsShouldUseInternalBuilds";

        public override string LastSelectedMiscAssembly
        {
            get
            {
                return GetValue<string>(LastSelectedMiscAssemblySettingId, string.Empty);
            }

            set
            {
                SetValue(LastSelectedMiscAssemblySettingId, value);
            }
        }

        /// <summary>
        /// The attribute's default (true) matches the getter's default; keep the two in step when
        /// changing either, so an unset setting reads the same as the default the attribute
        /// declares.
        /// </summary>
        [UserSettingInfo(ShouldCheckForOnlineUpdatesSettingId, "Show me a message when a newer version is available on www.controlsvendor.example", GroupName, true, SortOrder=0, SubGroupName = "Notifications")]
        public override bool ShouldCheckForOnlineUpdates
        {
            get
            {
                return GetValue<bool>(ShouldCheckForOnlineUpdatesSettingId, true);
            }

            set
            {
                SetValue(ShouldCheckForOnlineUpdatesSettingId, value);
            }
        }

        /// <summary>
        /// Same pairing as above: the attribute and the getter both default to false.
        /// </summary>
        [UserSettingInfo(ShouldUseInternalBuildsSettingId, "Include Internal builds in Latest Version update and retrieval", GroupName, false, SortOrder = 1, SubGroupName = "Latest version retrieval")]
        public override bool ShouldUseInternalBuilds
        {
            get
            {
                return GetValue<bool>(ShouldUseInternalBuildsSettingId, false);
            }

            set
            {
                SetValue(ShouldUseInternalBuildsSettingId, value);
            }
        }

        /// <summary>
        /// Defaults to 1 when nothing is stored. The explicit base calls reach the same GetValue
        /// and SetValue that the other properties call without the prefix.
        /// </summary>
        public override int PerProductUpdateCheckInterval
        {
            get
            {
                return base.GetValue<int>(PerProductUpdateCheckIntervalSettingId, 1);
            }
            set
            {
                base.SetValue(PerProductUpdateCheckIntervalSettingId, value);
            }
        }
    }
}
