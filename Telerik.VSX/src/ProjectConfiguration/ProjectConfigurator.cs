/*
 * Adapts the scenario executor to a concrete project: the options supply the base constructor
 * arguments, and ExecuteActions rebinds the shared context before the actions run.
 */
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.WizardEngine;
using Telerik.VSX.WizardEngine.ScenarioManagement;


namespace Telerik.VSX.ProjectConfiguration
{
    public class ProjectConfigurator : ScenarioDefinitionExecutor
    {
        public ProjectConfigurator(ProjectConfigurationStyle options)
            : base(options.Scenario, options.WizardContext, options.WizardForm, options.PreWizardData) { }

        public bool ExecuteActions(IProjectWrap project)
        {
            // This must come before the base call, so the actions see this project rather than the
            // context left over from data collection.
            base.WizardContext.Reinitialize(project);
            return base.ExecuteActions();
        }
    }
}
