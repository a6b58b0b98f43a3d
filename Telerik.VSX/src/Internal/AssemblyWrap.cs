using System.Reflection;

namespace Telerik.VSX.Internal
{
    /// <summary>
    /// An assembly as a project reference or a file names it.
    /// </summary>
    public class AssemblyWrap
    {
        private AssemblyWrap(AssemblyName assemblyName, string loadInformation, AssemblyWrapType type, string path)
        {
            AssemblyName = assemblyName;
            LoadInformation = loadInformation;
            Type = type;
            Path = path;
        }

        public AssemblyName AssemblyName { get; private set; }

        /// <summary>
        /// The full name for a project's reference to a managed assembly; otherwise the file's path.
        /// </summary>
        public string LoadInformation { get; private set; }

        public AssemblyWrapType Type { get; private set; }

        /// <summary>
        /// The file's path, or null when it is not known.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Reads the assembly name from a managed assembly file.
        /// </summary>
        public static AssemblyWrap FromFile(string path)
        {
            return new AssemblyWrap(AssemblyName.GetAssemblyName(path), path, AssemblyWrapType.Managed, path);
        }

        public static AssemblyWrap FromReference(VSLangProj.Reference reference)
        {
            string culture = string.IsNullOrEmpty(reference.Culture) ? "neutral" : reference.Culture;
            string token = string.IsNullOrEmpty(reference.PublicKeyToken) ? "null" : reference.PublicKeyToken;
            AssemblyName name = new AssemblyName(string.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", reference.Name, reference.Version, culture, token));
            string path = string.IsNullOrEmpty(reference.Path) ? null : reference.Path;

            if (reference.Type == VSLangProj.prjReferenceType.prjReferenceTypeActiveX)
            {
                return new AssemblyWrap(name, path, AssemblyWrapType.ActiveX, path);
            }

            return new AssemblyWrap(name, name.FullName, AssemblyWrapType.Managed, path);
        }
    }
}
