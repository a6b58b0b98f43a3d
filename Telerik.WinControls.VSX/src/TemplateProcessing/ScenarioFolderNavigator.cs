/*
 * Finds a scenario by folder name and scenario name inside a root folder given at construction.
 * The search goes one level deep: first the direct subfolder whose name equals scenarioPath, then
 * the scenario in it whose name equals scenarioName, taking the first match at each level.
 * Comparisons are exact and case-sensitive, and a miss at either level returns null.
 */
using System;

namespace Telerik.WinControls.VSX.TemplateProcessing
{
    using Telerik.WizardFramework.ScenarioDriven;

    /// <summary>
    /// Helper for extracting scenarios from scenario folders.
    /// </summary>
    public class ScenarioFolderNavigator
    {
        private IScenarioFolder folder;

        public ScenarioFolderNavigator(IScenarioFolder folder)
        {
            if (null == folder)
            {
                throw new ArgumentNullException("folder");
            }

            this.folder = folder;
        }

        /// <summary>
        /// Gets the specified scenario.
        /// </summary>
        /// <param name="scenarioPath">The scenario path.</param>
        /// <param name="scenarioName">Name of the scenario.</param>
        public IScenarioDef GetScenario(string scenarioPath, string scenarioName)
        {
            // scenarioPath is a single subfolder name, not a nested path; "A/B" matches only a
            // direct subfolder literally named that.
            IScenarioFolder folder = GetSubFolder(scenarioPath, this.folder);

            if (null == folder)
            {
                return null;
            }

            foreach (IScenarioDef scenario in folder.Scenarios)
            {
                if (scenario.Name == scenarioName)
                {
                    return scenario;
                }
            }

            return null;
        }

        private IScenarioFolder GetSubFolder(string scenarioPath, IScenarioFolder folder)
        {
            IScenarioFolder targetFolder = null;

            foreach (IScenarioFolder subfolder in folder.SubFolders)
            {
                if (subfolder.Name == scenarioPath)
                {
                    targetFolder = subfolder;
                    break;
                }
            }

            return targetFolder;
        }
    }
}
