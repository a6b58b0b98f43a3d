namespace Telerik.VSX.Internal
{
    /// <summary>
    /// The file system operations the framework's classes use, so that they can be replaced.
    /// </summary>
    public interface IFileOperator
    {
        bool CheckExists(string filePath);

        bool CheckDirectoryExists(string directoryPath);

        void CreateDirectory(string directoryPath);

        string GetDirectoryName(string path);

        string CombinePath(string path1, string path2);
    }
}
