using System;
using System.Collections.Generic;

namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// Hands out one wrap per host project, made by the product's creator.
    /// </summary>
    public abstract class ProjectWrapFactoryBase<T> where T : IProjectWrap
    {
        private readonly ProjectWrapCreator<T> creator;
        private readonly List<T> wraps = new List<T>();

        protected ProjectWrapFactoryBase(ProjectWrapCreator<T> creator)
        {
            this.creator = creator;
        }

        /// <summary>
        /// The wrap made earlier for this project object, or a new one.
        /// </summary>
        public T GetForProject(EnvDTE.Project project)
        {
            foreach (T wrap in wraps)
            {
                if (ReferenceEquals(wrap.DteProject, project))
                {
                    return wrap;
                }
            }

            T created = creator(project);
            wraps.Add(created);
            return created;
        }

        /// <summary>
        /// The wrap of the first project active in the host's solution explorer (of a null
        /// project when none is).
        /// </summary>
        public T GetForFirstSelectedProject(IServiceProvider serviceProvider)
        {
            EnvDTE.DTE dte = (EnvDTE.DTE)serviceProvider.GetService(typeof(EnvDTE.DTE));
            Array projects = (Array)dte.ActiveSolutionProjects;
            EnvDTE.Project project = projects.Length > 0 ? (EnvDTE.Project)projects.GetValue(0) : null;

            return GetForProject(project);
        }
    }
}
