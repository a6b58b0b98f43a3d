/*
 * Lists a scenario folder on disk lazily: SubFolders and Scenarios both read the directory again
 * on each enumeration, so nothing is cached and later disk changes show up. Each direct subfolder
 * becomes a nested folder that is listed the same way. A subfolder counts as a scenario only when
 * it holds the definition file, which is deserialized and then given that subfolder as its base
 * folder.
 */
using System.Collections.Generic;
using System.IO;
using Telerik.VSX.WizardEngine.Configuration;
using Telerik.WizardFramework.ScenarioDriven;

namespace Telerik.VSX.WizardEngine.ScenarioManagement
{
    /// <summary>
    /// A folder of scenarios on disk: each direct subfolder is a sub-folder, and each direct
    /// subfolder holding a ScenarioDefinition.xml is a scenario whose base folder is that subfolder.
    /// </summary>
    public class FileBasedScenarioFolder : IScenarioFolder
    {
        private const string ScenarioFileName = "ScenarioDefinition.xml";

        private readonly string path;

        public FileBasedScenarioFolder(string path)
        {
            this.path = path;
        }

        public string Name
        {
            // The last segment of the path, so "Scenarios\Toolbox" gives "Toolbox".
            get { return new DirectoryInfo(path).Name; }
        }

        public IEnumerable<IScenarioFolder> SubFolders
        {
            get
            {
                // Only direct children are read; deeper levels come from each child's own
                // SubFolders.
                foreach (string folder in Directory.GetDirectories(path))
                {
                    yield return new FileBasedScenarioFolder(folder);
                }
            }
        }

        public IEnumerable<IScenarioDef> Scenarios
        {
            get
            {
                foreach (string folder in Directory.GetDirectories(path))
                {
                    string file = Path.Combine(folder, ScenarioFileName);
                    // Subfolders without the file are skipped here but still appear in SubFolders.
                    if (File.Exists(file))
                    {
                        ScenarioDefinition scenario = ScenarioDefinition.Deserialize(file);
                        // The base folder is the scenario's subfolder, not the file's path.
                        scenario.SetBaseFolder(folder);
                        yield return scenario;
                    }
                }
            }
        }
    }
}
