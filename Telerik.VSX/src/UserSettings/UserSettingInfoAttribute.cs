using System;

namespace Telerik.VSX.UserSettings
{
    /// <summary>
    /// Describes a user setting for an options display: its id, text, group and default value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class UserSettingInfoAttribute : Attribute
    {
        public UserSettingInfoAttribute(string id, string description, string groupName, object defaultValue)
        {
            Id = id;
            Description = description;
            GroupName = groupName;
            DefaultValue = defaultValue;
        }

        public string Id { get; private set; }

        public string Description { get; private set; }

        public string GroupName { get; private set; }

        public object DefaultValue { get; private set; }

        /// <summary>
        /// The place of the setting within its group.
        /// </summary>
        public int SortOrder { get; set; }

        public string SubGroupName { get; set; }
    }
}
