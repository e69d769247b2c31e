using System.IO;
using System.IO.Compression;

namespace DalvaNix.Compression
{
    /// <summary>
    /// A zip archive at a path; it is created on the first save.
    /// </summary>
    public class CompressedFile
    {
        private string path;

        public CompressedFile(string setPath)
        {
            path = setPath;
        }

        /// <summary>
        /// Stores the stream's whole content, whatever its position, as the entry name.
        /// </summary>
        public void SaveMemoryStreamIntoZip(MemoryStream stream, string name)
        {
            using (ZipArchive zip = new ZipArchive(File.Open(path, FileMode.OpenOrCreate), ZipArchiveMode.Update))
            {
                ZipArchiveEntry old = zip.GetEntry(name);
                if (old != null)
                    old.Delete();
                using (Stream entry = zip.CreateEntry(name).Open())
                    stream.WriteTo(entry);
            }
        }
    }
}
