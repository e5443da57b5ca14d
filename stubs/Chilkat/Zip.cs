// Stand-in for Chilkat's Zip class (a commercial library no registry serves here). It holds the
// members cls_Zip calls and does the work with System.IO.Compression. The stand-in carries no
// licence of its own, so UnlockComponent only asks for a code to be given.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Chilkat
{
    public class Zip : IDisposable
    {
        private string zipPath;
        private readonly List<KeyValuePair<string, string>> entries = new List<KeyValuePair<string, string>>();

        public string TempDir { get; set; }

        public bool UnlockComponent(string unlockCode)
        {
            return !string.IsNullOrEmpty(unlockCode);
        }

        public bool NewZip(string path)
        {
            zipPath = path;
            entries.Clear();
            return true;
        }

        /// <summary>
        /// Adds a file, or a folder with its files (and subfolders when recurse is set) under the
        /// folder's own name; false when the path does not exist.
        /// </summary>
        public bool AppendFiles(string path, bool recurse)
        {
            if (File.Exists(path))
            {
                entries.Add(new KeyValuePair<string, string>(path, Path.GetFileName(path)));
                return true;
            }
            if (!Directory.Exists(path))
            {
                return false;
            }
            string root = Path.GetDirectoryName(Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar));
            foreach (string file in Directory.GetFiles(path, "*", recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
            {
                string name = Path.GetFullPath(file).Substring(root.Length).TrimStart(Path.DirectorySeparatorChar);
                entries.Add(new KeyValuePair<string, string>(file, name.Replace(Path.DirectorySeparatorChar, '/')));
            }
            return true;
        }

        public bool WriteZipAndClose()
        {
            try
            {
                if (File.Exists(zipPath))
                {
                    File.Delete(zipPath);
                }
                using (ZipArchive archive = ZipFile.Open(zipPath, ZipArchiveMode.Create))
                {
                    foreach (KeyValuePair<string, string> entry in entries)
                    {
                        archive.CreateEntryFromFile(entry.Key, entry.Value);
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        public void Dispose()
        {
            entries.Clear();
        }
    }
}
