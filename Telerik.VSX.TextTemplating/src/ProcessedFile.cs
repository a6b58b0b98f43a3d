/*
 * Holds text fixed at construction and writes it to a path as UTF-8, first ensuring the target
 * folder exists through a replaceable file operator.
 */
using System.IO;
using System.Text;
using Telerik.VSX.Internal;

namespace Telerik.VSX.TextTemplating
{
    public class ProcessedFile : IUnfoldedFile
    {
        #region Fields

        private string content;
        private IFileOperator fileOperator;
        #endregion

        public ProcessedFile(string content)
        {
            this.content = content;
        }

        public virtual string Content
        {
            get { return content; }
        }

        public virtual IFileOperator FileOperator
        {
            get 
            {
                // A default FileOperator is created on first read when none was assigned, so
                // assign a replacement before calling Save.
                if (fileOperator == null)
                {
                    fileOperator = new FileOperator();
                }
                return fileOperator;
            }
            set { fileOperator = value; }
        }

        public void Save(string path)
        {
            CreateFile(path, Content);
        }

        protected virtual void CreateFile(string filePath, string fileContent)
        {
            string folderPath = Path.GetDirectoryName(filePath);
            // The folder must exist before StreamWriter opens the file, or its constructor throws
            // DirectoryNotFoundException.
            if (!FileOperator.CheckDirectoryExists(folderPath))
            {
                FileOperator.CreateDirectory(folderPath);
            }
            // Passing false overwrites any existing file instead of appending.
            using (StreamWriter sw = new StreamWriter(filePath, false, Encoding.UTF8))
            {
                sw.Write(fileContent);
            }
        }
    }
}
