using Telerik.VSX.Internal;

namespace Telerik.VSX.Internal.ProjectManagement
{
    /// <summary>
    /// One assembly reference of a project.
    /// </summary>
    public class ProjectAssemblyReferenceBase
    {
        /// <summary>
        /// Every read goes straight to the wrapped reference; nothing is cached.
        /// </summary>
        private readonly VSLangProj.Reference reference;

        public ProjectAssemblyReferenceBase(VSLangProj.Reference reference)
        {
            this.reference = reference;
        }

        public string Name
        {
            get { return reference.Name; }
        }

        public string PublicKeyToken
        {
            get { return reference.PublicKeyToken; }
        }

        public AssemblyWrap GetAssemblyReference()
        {
            return AssemblyWrap.FromReference(reference);
        }

        public void Remove()
        {
            // Removes the reference from the project itself, not just from this wrapper.
            reference.Remove();
        }
    }
}
