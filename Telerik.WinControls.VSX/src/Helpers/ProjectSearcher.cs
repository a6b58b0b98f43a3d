/*
 * Adapts the shared project searcher to this product. Projects are wrapped by ProjectWrapFactory's
 * shared instance, and a project's main reference is looked up by the
 * ConfigurationConstants.WinControlsAssemblyName name.
 */
using System.Diagnostics.CodeAnalysis;
using EnvDTE;
using Telerik.VSX.Helpers;
using Telerik.VSX.Internal;
using Telerik.VSX.Internal.ProjectManagement;
using Telerik.VSX.ProjectListing;

namespace Telerik.WinControls.VSX.Helpers
{
	class ProjectSearcher : Telerik.VSX.ProjectListing.ProjectSearcher
	{
		public ProjectSearcher(Solution solution) : base(solution) { }

		protected override IProjectWrapUIComponents GetProjectWrap(Project project)
		{
			return ProjectWrapFactory.Instance.GetForProject(project);
		}

		protected override ProjectAssemblyReferenceBase GetMainAssemblyReference(IProjectWrapUIComponents projectWrap)
		{
			return projectWrap.GetAssemblyReference(ConfigurationConstants.WinControlsAssemblyName);
		}
	}
}
