// Stands in for the maker's SmartNet library (SmartNet.ZipManager): zip archives.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace SmartNet
{
    public static partial class ZipManager
    {
        /// <summary>
        /// Creates (or replaces) the archive at archivePath holding the given files; each file is
        /// taken relative to rootFolder and keeps that relative name inside the archive.
        /// </summary>
        public static void Compress(string archivePath, List<string> files, string rootFolder, CompressionLevel level)
        {
            string root = Path.GetFullPath(rootFolder);
            using (FileStream stream = new FileStream(archivePath, FileMode.Create))
            using (ZipArchive archive = new ZipArchive(stream, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                {
                    string fullPath = Path.GetFullPath(Path.Combine(root, file));
                    string entryName = fullPath.StartsWith(root) ? fullPath.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) : Path.GetFileName(fullPath);
                    archive.CreateEntryFromFile(fullPath, entryName.Replace('\\', '/'), level);
                }
            }
        }

        /// <summary>
        /// Extracts every entry of the archive below folder; existing files are replaced only when
        /// overwrite is true.
        /// </summary>
        public static void Extract(string archivePath, string folder, bool overwrite)
        {
            using (ZipArchive archive = ZipFile.OpenRead(archivePath))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    string target = Path.Combine(folder, entry.FullName);
                    if (entry.Name == "")
                    {
                        Directory.CreateDirectory(target);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, overwrite);
                }
            }
        }
    }
}
