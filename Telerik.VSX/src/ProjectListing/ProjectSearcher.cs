using System.Collections.Generic;
using EnvDTE;
using Telerik.VSX.Internal.ProjectManagement;

namespace Telerik.VSX.ProjectListing
{
    /// <summary>
    /// Lists the projects of a solution that use the product; the product wraps the projects and
    /// names its main reference.
    /// </summary>
    public abstract class ProjectSearcher
    {
        private readonly Solution solution;

        protected ProjectSearcher(Solution solution)
        {
            this.solution = solution;
        }

        protected abstract IProjectWrapUIComponents GetProjectWrap(Project project);

        /// <summary>
        /// The project's reference to the product's main assembly, or null.
        /// </summary>
        protected abstract ProjectAssemblyReferenceBase GetMainAssemblyReference(IProjectWrapUIComponents projectWrap);

        /// <summary>
        /// The solution's projects whose main reference is found.
        /// </summary>
        public List<IProjectWrapUIComponents> GetTelerikEnabledProjects()
        {
            List<IProjectWrapUIComponents> projects = new List<IProjectWrapUIComponents>();
            foreach (Project project in solution.Projects)
            {
                IProjectWrapUIComponents projectWrap = GetProjectWrap(project);
                if (GetMainAssemblyReference(projectWrap) != null)
                {
                    projects.Add(projectWrap);
                }
            }

            return projects;
        }
    }
}
