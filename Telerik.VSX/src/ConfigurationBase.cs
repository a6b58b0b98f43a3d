using System.IO;
using Telerik.VSX.ConfigurationRelated;
using Telerik.VSX.UserSettings;

namespace Telerik.VSX
{
    /// <summary>
    /// A product's configuration: its user settings and the folders its scenario files live in,
    /// beside the assembly of the concrete configuration.
    /// </summary>
    public abstract class ConfigurationBase
    {
        private GeneralUserSettings userSettings;
        private ProjectManagementFolders projectManagementFolders;

        /// <summary>
        /// Creates the product's user settings; called once, on first use.
        /// </summary>
        protected abstract GeneralUserSettings CreateUserSettings();

        /// <summary>
        /// The product's user settings, created on first use.
        /// </summary>
        public GeneralUserSettings UserSettings
        {
            get
            {
                if (userSettings == null)
                {
                    userSettings = CreateUserSettings();
                }

                return userSettings;
            }
        }

        /// <summary>
        /// The distribution folder or assembly the user last picked by hand.
        /// </summary>
        public string LastSelectedMiscAssembly
        {
            get { return UserSettings.LastSelectedMiscAssembly; }
            set { UserSettings.LastSelectedMiscAssembly = value; }
        }

        /// <summary>
        /// The scenario folders of the project wizards, under a ProjectManagement folder.
        /// </summary>
        public ProjectManagementFolders ProjectManagementFolders
        {
            get
            {
                if (projectManagementFolders == null)
                {
                    projectManagementFolders = new ProjectManagementFolders(Path.Combine(BaseFolderPath, "ProjectManagement"));
                }

                return projectManagementFolders;
            }
        }

        /// <summary>
        /// The folder of the item scenarios.
        /// </summary>
        public string ControlScenariosFolderPath
        {
            get { return Path.Combine(BaseFolderPath, "ControlScenarios"); }
        }

        /// <summary>
        /// The folder of the assembly that holds the concrete configuration.
        /// </summary>
        protected string BaseFolderPath
        {
            get { return Path.GetDirectoryName(GetType().Assembly.Location); }
        }
    }
}
