namespace Telerik.VSX.ConfigurationRelated
{
    /// <summary>
    /// The scenario folder of each project wizard under one project management folder.
    /// </summary>
    public class ProjectManagementFolders
    {
        /// <summary>
        /// All five paths share the given folder and differ only in the fixed scenario name passed
        /// with it.
        /// </summary>
        public ProjectManagementFolders(string projectManagementFolder)
        {
            Configure = new ProjectManagementScenarioPath(projectManagementFolder, "Configure");
            Convert = new ProjectManagementScenarioPath(projectManagementFolder, "Convert");
            Upgrade = new ProjectManagementScenarioPath(projectManagementFolder, "Upgrade");
            NewProject = new ProjectManagementScenarioPath(projectManagementFolder, "NewProject");
            Toolbox = new ProjectManagementScenarioPath(projectManagementFolder, "Toolbox");
        }

        /// <summary>
        /// Set only here in the constructor, so never null once the object exists.
        /// </summary>
        public ProjectManagementScenarioPath Configure { get; private set; }

        public ProjectManagementScenarioPath Convert { get; private set; }

        public ProjectManagementScenarioPath Upgrade { get; private set; }

        public ProjectManagementScenarioPath NewProject { get; private set; }

        public ProjectManagementScenarioPath Toolbox { get; private set; }
    }
}
