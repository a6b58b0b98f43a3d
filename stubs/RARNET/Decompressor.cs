// Stand-in for RARNET.Decompressor, the RAR extraction library PrideRio calls: it hands the work on to SharpCompress.
using SharpCompress.Archives;
using SharpCompress.Common;

namespace RARNET
{
    public class Decompressor
    {
        private readonly string archivePath;

        public Decompressor(string archivePath)
        {
            this.archivePath = archivePath;
        }

        /// <summary>
        /// Extracts every entry of the archive into the folder, keeping the entries' paths.
        /// </summary>
        public void UnPackAll(string destination)
        {
            ArchiveFactory.WriteToDirectory(archivePath, destination, new ExtractionOptions { ExtractFullPath = true, Overwrite = true });
        }
    }
}
