using System.IO;

namespace Telerik.VSX.Internal
{
    /// <summary>
    /// IFileOperator over System.IO.
    /// </summary>
    public class FileOperator : IFileOperator
    {
        /// <summary>
        /// Each member behaves as the System.IO call it forwards to, exceptions included.
        /// </summary>
        public bool CheckExists(string filePath)
        {
            return File.Exists(filePath);
        }

        public bool CheckDirectoryExists(string directoryPath)
        {
            return Directory.Exists(directoryPath);
        }

        public void CreateDirectory(string directoryPath)
        {
            // An existing folder is left as it is, and missing parent folders are created too.
            Directory.CreateDirectory(directoryPath);
        }

        public string GetDirectoryName(string path)
        {
            return Path.GetDirectoryName(path);
        }

        public string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }
    }
}
