using System;
using System.Windows.Forms;
using EnvDTE;
using Telerik.VSX;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.ProjectConfiguration;
using Telerik.WizardFramework;


namespace Telerik.VSX.ProjectConfiguration
{
    /// <summary>
    /// It allows project generation to be split into 2 phases:
    /// <para>1. Collecting data via the wizard framework.</para>
    /// <para>2. Using this data after the project is located, and creating the project files off of it.</para>
    /// <para>The class does not hold any project information except for storing the data obtained during the first phase.</para>
    /// </summary>
    public abstract class DiscontinuousProjectConfiguration
    {
        /// <summary>
        /// Created by TryCollectData and reused by TryFinishProjectGeneration, so data collection
        /// must run first on the same instance or the second phase has no configurator.
        /// </summary>
        private ProjectConfigurator projectConfigurator;
        
        /// <summary>
        /// Factory method; every extending class determines, which IProjectWrap derivative to be used for wrapping the EnvDTE.Project and eventually how to manipulate its contents.
        /// </summary>
        /// <param name="project">The project to be wrapped.</param>
        /// <returns>IProjectWrap instance that operates over the EnvDTE.Project which in turn is passed as a parameter.</returns>
        protected abstract IProjectWrap GetProjectWrap(EnvDTE.Project project);

        /// <summary>
        /// Factory method; every extending class determines, which concrete ProjectConfigurator to use, hence how the user selected configuration will be converted into a project.
        /// </summary>
        protected abstract ProjectConfigurator GetProjectConfigurator();

        /// <summary>
        /// Collects data from a WizardFramework-controlled instance.
        /// </summary>
        /// <returns><value>true</value>, if the user pressed Next or OK thus collecting the necessary data.</returns>
		public bool TryCollectData()
        {
            // A fresh configurator is made on every call, so calling this again discards any data
            // collected earlier.
            projectConfigurator = GetProjectConfigurator();
            // Starts at None so that an exception thrown by the wizard counts as a failed
            // collection.
            DataCollectionResult dataCollectionResult = DataCollectionResult.None;
            try
            {
                dataCollectionResult = projectConfigurator.CollectData();
            } 
            catch (Exception e)
            {
                // The exception is shown to the user and not rethrown, so the caller only sees a
                // false result.
                MessageBox.Show(e.ToString());
            }
              

			// Only Ok counts as success, as in the streamlined path; a cancelled wizard collected
			// nothing.
			return dataCollectionResult == DataCollectionResult.Ok;
		}
        
        /// <summary>
        /// Executes the necessary actions that ultimately will create the project files.
        /// </summary>
        /// <param name="project">The select project.</param>
        /// <returns><value>true</value>, if the project generation is successful.</returns>
		public bool TryFinishProjectGeneration(EnvDTE.Project project)
		{
			// The wrap is chosen by the derived class, so the same collected data can drive
			// different project kinds.
			IProjectWrap projectWrap = GetProjectWrap(project);
			// Reference dependencies are reset before the actions run, so they start from a clean
			// state.
			projectWrap.ResetReferenceDependencies();

			return projectConfigurator.ExecuteActions(projectWrap);
		}

		
    }
}
