/*
 * Holds the four inputs that a ProjectConfigurator hands to its base executor: the scenario, the
 * wizard UI, the data gathered before the wizard, and the wizard context. The setters do no
 * validation; callers such as the prepare delegate in StreamlinedProjectConfiguration fill the
 * values in.
 */
using Telerik.VSX.WizardEngine;
using Telerik.WizardFramework;
using Telerik.WizardFramework.ScenarioDriven;
using Telerik.WizardFramework.UI;


namespace Telerik.VSX.ProjectConfiguration
{
    public class ProjectConfigurationStyle
    {
		IScenarioDef scenario;
		public IScenarioDef Scenario { 
			get { return scenario; }
			set { scenario = value; }
		}

        IWizardUI wizardForm;
        public IWizardUI WizardForm
        {
            get { return wizardForm; }
            set { wizardForm = value; }
        }

		IPropertyDataDictionary preWizardData;
		public IPropertyDataDictionary PreWizardData
		{
			get { return preWizardData; }
			set { preWizardData = value; }
		}

		WizardContext wizardContext;
		public WizardContext WizardContext
		{
			get { return wizardContext; }
			set { wizardContext = value; }
		}
    }
}
