using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace Syrenix.Support
{
    /// <summary>
    /// Reads a zip file and extracts its entries, over System.IO.Compression.
    /// </summary>
    public class ZipStorer : IDisposable
    {
        private readonly ZipArchive archive;

        private ZipStorer(ZipArchive archive)
        {
            this.archive = archive;
        }

        /// <summary>
        /// Opens the zip file at path, with the given access to the file, for reading its entries.
        /// </summary>
        public static ZipStorer Open(string path, FileAccess access)
        {
            return new ZipStorer(new ZipArchive(File.Open(path, FileMode.Open, access), ZipArchiveMode.Read));
        }

        /// <summary>
        /// The entries of the zip, files and folders.
        /// </summary>
        public List<ZipFileEntry> ReadCentralDir()
        {
            return archive.Entries.Select(e => new ZipFileEntry(e)).ToList();
        }

        /// <summary>
        /// Writes the entry to path (a folder entry creates the folder), replacing what is there.
        /// </summary>
        public bool ExtractFile(ZipFileEntry entry, string path)
        {
            if (entry.FilenameInZip.EndsWith("/"))
            {
                Directory.CreateDirectory(path);
                return true;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (Stream input = entry.Entry.Open())
            using (Stream output = File.Create(path))
            {
                input.CopyTo(output);
            }
            return true;
        }

        public void Dispose()
        {
            archive.Dispose();
        }

        /// <summary>
        /// An entry of the zip.
        /// </summary>
        public class ZipFileEntry
        {
            internal ZipFileEntry(ZipArchiveEntry entry)
            {
                Entry = entry;
            }

            internal ZipArchiveEntry Entry { get; }

            /// <summary>
            /// The entry's path inside the zip, with '/' between folders.
            /// </summary>
            public string FilenameInZip
            {
                get { return Entry.FullName; }
            }
        }
    }
}
