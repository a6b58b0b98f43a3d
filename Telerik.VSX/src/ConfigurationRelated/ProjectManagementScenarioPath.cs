/*
 * Builds a scenario folder path under a project-management root, plus the path of its
 * ScenarioDefinition.xml file inside that folder.
 */
using System.IO;


namespace Telerik.VSX.ConfigurationRelated
{
    public class ProjectManagementScenarioPath
    {
        public ProjectManagementScenarioPath(string projectManagementFolder, string specificFolderName)
        {
            Folder = Path.Combine(projectManagementFolder, specificFolderName);
            // This is computed once here, so if a derived class later sets Folder, this file path
            // keeps pointing into the old folder.
            ScenarioDescriptionFile = Path.Combine(Folder, "ScenarioDefinition.xml");
        }

        public string Folder
        {
            get;
            protected set;
        }

        public string ScenarioDescriptionFile
        {
            get;
            protected set;
        }
    }
}
