using System;
using System.Collections.Generic;
using Telerik.VSX.Internal;
using VSLangProj;

namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// A host project and its references as seen through VSLangProj; the product says which
    /// projects it supports and what its main assembly is.
    /// </summary>
    public abstract class ProjectWrapUIComponentsBase : IProjectWrapUIComponents
    {
        private const string TargetFrameworkVersionPrefix = "Version=v";

        protected ProjectWrapUIComponentsBase(EnvDTE.Project dteProject)
        {
            DteProject = dteProject;
        }

        public EnvDTE.Project DteProject { get; private set; }

        /// <summary>
        /// False while there is no project.
        /// </summary>
        public virtual bool IsTelerikEnabled
        {
            get { return DteProject != null && GetAssemblyReference(TelerikControlsAssemblyName) != null; }
        }

        public abstract bool IsSupportedProject { get; }

        public abstract string TelerikControlsAssemblyName { get; }

        public abstract TargetFramework DistributionTargetFramework { get; }

        /// <summary>
        /// Net40 for a project targeting .NET 4 or later (its "TargetFrameworkMoniker"), else Net20.
        /// </summary>
        public virtual TargetFramework TargetFramework
        {
            get
            {
                string moniker = (string)DteProject.Properties.Item("TargetFrameworkMoniker").Value;
                Version version = new Version(moniker.Substring(moniker.IndexOf(TargetFrameworkVersionPrefix) + TargetFrameworkVersionPrefix.Length));
                return version.Major >= 4 ? TargetFramework.Net40 : TargetFramework.Net20;
            }
        }

        /// <summary>
        /// The project's "OutputType" property.
        /// </summary>
        protected prjOutputType ProjectOutputType
        {
            get { return (prjOutputType)Convert.ToInt32(DteProject.Properties.Item("OutputType").Value); }
        }

        private References References
        {
            get { return ((VSProject)DteProject.Object).References; }
        }

        /// <summary>
        /// The project's kind is the given project type GUID.
        /// </summary>
        protected bool CheckIsProjectOfType(string projectKind)
        {
            return string.Equals(DteProject.Kind, projectKind, StringComparison.OrdinalIgnoreCase);
        }

        public ProjectAssemblyReferenceBase GetAssemblyReference(string name)
        {
            Reference reference = References.Find(name);
            return reference == null ? null : new ProjectAssemblyReferenceBase(reference);
        }

        public IList<ProjectAssemblyReferenceBase> GetAssemblyReferences()
        {
            List<ProjectAssemblyReferenceBase> result = new List<ProjectAssemblyReferenceBase>();
            foreach (Reference reference in References)
            {
                result.Add(new ProjectAssemblyReferenceBase(reference));
            }

            return result;
        }

        /// <summary>
        /// Adds a reference to the assembly's file, then drops what was computed from the old
        /// references.
        /// </summary>
        public void AddAssemblyReference(AssemblyWrap assembly)
        {
            References.Add(assembly.Path ?? assembly.LoadInformation);
            ResetReferenceDependencies();
        }

        void IProjectWrap.ResetReferenceDependencies()
        {
            ResetReferenceDependencies();
        }

        /// <summary>
        /// Drops what the product's wrap computed from the project's references.
        /// </summary>
        protected abstract void ResetReferenceDependencies();
    }
}
