using Telerik.VSX.Internal.ProjectManagement;

namespace Telerik.VSX.Helpers
{
    /// <summary>
    /// An item selected in the host's solution explorer.
    /// </summary>
    public class SelectedProjectItemWrap
    {
        private readonly EnvDTE.ProjectItem projectItem;

        public SelectedProjectItemWrap(EnvDTE.ProjectItem projectItem)
        {
            this.projectItem = projectItem;
        }

        /// <summary>
        /// The item belongs to the project (an item outside every project, such as a folder not
        /// included in it, belongs to none).
        /// </summary>
        public bool ContainedInProject(IProjectWrap project)
        {
            EnvDTE.Project containingProject = projectItem.ContainingProject;
            return containingProject != null && project.DteProject != null && containingProject.UniqueName == project.DteProject.UniqueName;
        }
    }
}
