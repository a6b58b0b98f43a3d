/*
 * Runs project setup in one pass: an optional prerequisite check, then the caller prepares the
 * options, then the wizard collects data and the actions run at once.
 */
using Telerik.WizardFramework;


namespace Telerik.VSX.ProjectConfiguration
{
    public class StreamlinedProjectConfiguration
    {
		public delegate bool CheckPrerequisitesDelegate();

		public delegate void PrepareWizardDelegate(ProjectConfigurationStyle options);

        public void LaunchWizard(ProjectConfigurationStyle options, PrepareWizardDelegate prepareWizardDelegate, CheckPrerequisitesDelegate checkPrerequisites)
        {
            // Verify environment meets the requirements
            if (!checkPrerequisites.Invoke())
            {
                // A failed check ends quietly, so the prepare delegate never runs and no wizard is
                // shown.
                return;
            }

            prepareWizardDelegate.Invoke(options);

            LaunchWizard(options);
        }


		public void LaunchWizard(ProjectConfigurationStyle options, PrepareWizardDelegate prepareWizardDelegate)
        {
            prepareWizardDelegate.Invoke(options);

            LaunchWizard(options);
        }


        public void LaunchWizard(ProjectConfigurationStyle options)
        {
			ProjectConfigurator projectConfigurator = new ProjectConfigurator(options);
			DataCollectionResult dialogResult = projectConfigurator.CollectData();

			// Any other result, such as a cancel, skips the actions, and the caller is never told
			// which outcome occurred.
			if (dialogResult == DataCollectionResult.Ok )
			{
				projectConfigurator.ExecuteActions();
			}
        }
    }
}
