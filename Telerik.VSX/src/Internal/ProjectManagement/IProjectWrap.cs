using System.Collections.Generic;
using Telerik.VSX.Internal;

namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// A project of the host and its assembly references.
    /// </summary>
    public interface IProjectWrap
    {
        EnvDTE.Project DteProject { get; }

        TargetFramework TargetFramework { get; }

        /// <summary>
        /// The reference of that name, or null when the project has none.
        /// </summary>
        ProjectAssemblyReferenceBase GetAssemblyReference(string name);

        IList<ProjectAssemblyReferenceBase> GetAssemblyReferences();

        void AddAssemblyReference(AssemblyWrap assembly);

        /// <summary>
        /// Drops what the wrap computed from the project's references, so it is computed again.
        /// </summary>
        void ResetReferenceDependencies();
    }
}
