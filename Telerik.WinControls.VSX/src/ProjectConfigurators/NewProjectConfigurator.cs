/*
 * Configures newly created projects for this product. The constructor keeps the service provider
 * and target framework and populates the control resolver at once, before any configuration runs.
 * Each GetProjectConfigurator call then builds a fresh ProjectConfigurator with the new-project
 * style for those stored values, and projects are wrapped through ProjectWrapFactory.
 */
using System;
using Telerik.VSX.ProjectConfiguration;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.WinControls.VSX.Helpers;

namespace Telerik.WinControls.VSX.ProjectConfigurators
{
	class NewProjectConfigurator : DiscontinuousProjectConfiguration
	{
		private System.IServiceProvider serviceProvider;
		private Telerik.VSX.Internal.ProjectManagement.TargetFramework targetFramework;

		public NewProjectConfigurator(System.IServiceProvider serviceProvider, Telerik.VSX.Internal.ProjectManagement.TargetFramework targetFramework)
		{
			this.serviceProvider = serviceProvider;
			this.targetFramework = targetFramework;
			WFControlResolverPopulator.PopulateControlResolver();
		}

		protected override IProjectWrap GetProjectWrap(EnvDTE.Project project)
		{
			return ProjectWrapFactory.Instance.GetForProject(project);
		}

		protected override ProjectConfigurator GetProjectConfigurator()
		{
			return new ProjectConfigurator(ProjectConfigurationStyles.NewProject(serviceProvider, targetFramework));
		}
	}
}
