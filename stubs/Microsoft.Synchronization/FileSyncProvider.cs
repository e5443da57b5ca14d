// Stand-in for Microsoft Sync Framework's file sync provider (Microsoft.Synchronization.Files), see
// Microsoft.Synchronization.cs. A replica is a folder; what it held when it was last synced with each
// other replica (relative path, size, time, content hash, one section per other replica's id) is kept
// in filesync.metadata in its root, so a run finds the files deleted and renamed (gone under one name,
// there under another with the same content) since the last run with that same replica.
// The other replica gets those and every file it lacks or holds an older copy of, raising the
// framework's events; a delete or rename it did not take is left out of the metadata, so it is
// sent again on the next run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace Microsoft.Synchronization.Files
{
    [Flags]
    public enum FileSyncOptions
    {
        None = 0,
        ExplicitDetectChanges = 1,
        RecycleDeletedFiles = 2,
        RecyclePreviousFileOnUpdates = 4,
        RecycleConflictLoserFiles = 8
    }

    /// <summary>Which files take part: name patterns (wildcards) and subfolders (relative paths) left out.</summary>
    public class FileSyncScopeFilter
    {
        /// <summary>
        /// This filter has no attribute exclude mask, unlike the real FileSyncScopeFilter, so files
        /// can be left out only by name pattern or subfolder, never by their attributes.
        /// </summary>
        public FileSyncScopeFilter()
        {
            FileNameIncludes = new List<string>();
            FileNameExcludes = new List<string>();
            SubdirectoryExcludes = new List<string>();
        }

        public List<string> FileNameIncludes { get; private set; }
        public List<string> FileNameExcludes { get; private set; }
        public List<string> SubdirectoryExcludes { get; private set; }
    }

    /// <summary>The dates of one file, as the sync filters read them.</summary>
    public class FileData
    {
        public DateTime LastWriteTime { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastAccessTime { get; set; }
    }

    public class ApplyingChangeEventArgs : EventArgs
    {
        public ApplyingChangeEventArgs(ChangeType changeType, FileData currentFileData, FileData newFileData)
        {
            ChangeType = changeType;
            CurrentFileData = currentFileData;
            NewFileData = newFileData;
        }

        public ChangeType ChangeType { get; private set; }
        public FileData CurrentFileData { get; private set; }
        public FileData NewFileData { get; private set; }
        public bool SkipChange { get; set; }
    }

    /// <summary>A change made on this replica; the paths are relative to its root.</summary>
    public class AppliedChangeEventArgs : EventArgs
    {
        public AppliedChangeEventArgs(ChangeType changeType, string oldFilePath, string newFilePath)
        {
            ChangeType = changeType;
            OldFilePath = oldFilePath;
            NewFilePath = newFilePath;
        }

        public ChangeType ChangeType { get; private set; }
        public string OldFilePath { get; private set; }
        public string NewFilePath { get; private set; }
    }

    /// <summary>A change that failed on this replica; the paths are full paths.</summary>
    public class SkippedChangeEventArgs : EventArgs
    {
        public SkippedChangeEventArgs(ChangeType changeType, string currentFilePath, string newFilePath, Exception exception)
        {
            ChangeType = changeType;
            CurrentFilePath = currentFilePath;
            NewFilePath = newFilePath;
            Exception = exception;
        }

        public ChangeType ChangeType { get; private set; }
        public string CurrentFilePath { get; private set; }
        public string NewFilePath { get; private set; }
        public Exception Exception { get; private set; }
    }

    public class FileSyncProvider : SyncProvider, IDisposable
    {
        private const string MetadataFileName = "filesync.metadata";

        private class Entry
        {
            public long Size;
            public long Ticks;
            public string Hash;
        }

        private readonly Guid replicaId;
        private readonly FileSyncScopeFilter filter;
        private Guid peerId;
        private Dictionary<string, Entry> previous = new Dictionary<string, Entry>();
        private Dictionary<string, Entry> current = new Dictionary<string, Entry>();
        private readonly List<string> changed = new List<string>();
        private readonly List<string> deleted = new List<string>();
        private readonly List<KeyValuePair<string, string>> renamed = new List<KeyValuePair<string, string>>();
        private readonly List<string> unsynced = new List<string>();

        /// <summary>
        /// The options argument is ignored in this stub. Deletions and overwritten files go
        /// straight away with File.Delete and File.Copy, never to the Recycle Bin, and changes are
        /// detected at the start of every sync. The real provider honours RecycleDeletedFiles,
        /// RecyclePreviousFileOnUpdates and RecycleConflictLoserFiles, and with
        /// ExplicitDetectChanges it waits for a call to its public DetectChanges method.
        /// </summary>
        public FileSyncProvider(Guid replicaId, string replicaRootPath, FileSyncScopeFilter filter, FileSyncOptions options)
        {
            this.replicaId = replicaId;
            this.filter = filter ?? new FileSyncScopeFilter();
            RootDirectoryPath = Path.GetFullPath(replicaRootPath).TrimEnd(Path.DirectorySeparatorChar);
        }

        public string RootDirectoryPath { get; private set; }

        public event EventHandler<ApplyingChangeEventArgs> ApplyingChange;
        public event EventHandler<AppliedChangeEventArgs> AppliedChange;
        public event EventHandler<SkippedChangeEventArgs> SkippedChange;

        /// <summary>
        /// Detection here is internal and run only by the orchestrator. The real FileSyncProvider
        /// also offers a public DetectChanges method that a caller can run on its own.
        /// </summary>
        internal override void DetectChanges(SyncProvider peer)
        {
            peerId = ((FileSyncProvider)peer).replicaId;
            previous = LoadMetadata(peerId);
            current = Scan();
            changed.Clear();
            deleted.Clear();
            renamed.Clear();
            foreach (KeyValuePair<string, Entry> item in current)
            {
                Entry before;
                if (!previous.TryGetValue(item.Key, out before) || before.Hash != item.Value.Hash)
                {
                    changed.Add(item.Key);
                }
            }
            foreach (string rel in previous.Keys.Where(k => !current.ContainsKey(k)))
            {
                string newRel = changed.FirstOrDefault(c => !previous.ContainsKey(c) && current[c].Hash == previous[rel].Hash
                    && !renamed.Any(r => r.Value == c));
                if (newRel != null)
                {
                    renamed.Add(new KeyValuePair<string, string>(rel, newRel));
                    changed.Remove(newRel);
                }
                else
                {
                    deleted.Add(rel);
                }
            }
        }

        internal override void ApplyChangesFrom(SyncProvider sourceProvider, bool keepOwnChanges)
        {
            FileSyncProvider source = (FileSyncProvider)sourceProvider;
            foreach (KeyValuePair<string, string> rename in source.renamed)
            {
                string from = FullPath(rename.Key);
                string to = FullPath(rename.Value);
                if (File.Exists(from) && !File.Exists(to) && HashOf(from) == source.previous[rename.Key].Hash
                    && !Apply(ChangeType.Rename, from, to, source.FullPath(rename.Value), rename.Key, rename.Value, () => File.Move(from, to)))
                {
                    source.unsynced.AddRange(new[] { rename.Key, rename.Value });
                }
            }
            // In a two-way sync the files this replica deleted or renamed away go back, not come here.
            foreach (string rel in source.current.Keys.Where(k => !keepOwnChanges || !deleted.Contains(k) && !renamed.Any(r => r.Key == k)))
            {
                string from = source.FullPath(rel);
                string to = FullPath(rel);
                bool exists = File.Exists(to);
                if (!File.Exists(from) || (exists && (HashOf(to) == HashOf(from) || File.GetLastWriteTimeUtc(to) > File.GetLastWriteTimeUtc(from))))
                {
                    continue;
                }
                Apply(exists ? ChangeType.Update : ChangeType.Create, to, to, from, null, rel, () =>
                {
                    File.Copy(from, to, true);
                    File.SetLastWriteTimeUtc(to, File.GetLastWriteTimeUtc(from));
                });
            }
            foreach (string rel in source.deleted)
            {
                string path = FullPath(rel);
                if (File.Exists(path) && HashOf(path) == source.previous[rel].Hash
                    && !Apply(ChangeType.Delete, path, null, null, rel, null, () => File.Delete(path)))
                {
                    source.unsynced.Add(rel);
                }
            }
        }

        internal override void SaveMetadata()
        {
            Dictionary<Guid, Dictionary<string, Entry>> peers = LoadMetadata();
            Dictionary<string, Entry> entries = Scan();
            foreach (string rel in unsynced)
            {
                if (previous.ContainsKey(rel))
                {
                    entries[rel] = previous[rel];
                }
                else
                {
                    entries.Remove(rel);
                }
            }
            peers[peerId] = entries;
            List<string> lines = new List<string> { "replica\t" + replicaId };
            foreach (KeyValuePair<Guid, Dictionary<string, Entry>> peer in peers)
            {
                lines.Add("peer\t" + peer.Key);
                foreach (KeyValuePair<string, Entry> item in peer.Value)
                {
                    lines.Add(item.Key + "\t" + item.Value.Size + "\t" + item.Value.Ticks + "\t" + item.Value.Hash);
                }
            }
            File.WriteAllLines(Path.Combine(RootDirectoryPath, MetadataFileName), lines);
        }

        /// <summary>
        /// Dispose releases nothing in this stub, while the real provider releases the resources it
        /// holds.
        /// </summary>
        public void Dispose()
        {
        }

        private bool Apply(ChangeType type, string currentPath, string newPath, string newDataPath, string oldRel, string newRel, Action action)
        {
            ApplyingChangeEventArgs applying = new ApplyingChangeEventArgs(type, DataOf(currentPath), DataOf(newDataPath));
            if (ApplyingChange != null)
            {
                ApplyingChange(this, applying);
            }
            if (applying.SkipChange)
            {
                return false;
            }
            try
            {
                if (newPath != null)
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(newPath));
                }
                action();
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                if (SkippedChange != null)
                {
                    SkippedChange(this, new SkippedChangeEventArgs(type, currentPath, newPath, ex));
                }
                return false;
            }
            if (AppliedChange != null)
            {
                AppliedChange(this, new AppliedChangeEventArgs(type, oldRel, newRel));
            }
            return true;
        }

        private string FullPath(string rel)
        {
            return Path.Combine(RootDirectoryPath, rel);
        }

        private static FileData DataOf(string path)
        {
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            FileInfo info = new FileInfo(path);
            return new FileData { LastWriteTime = info.LastWriteTime, CreationTime = info.CreationTime, LastAccessTime = info.LastAccessTime };
        }

        private static string HashOf(string path)
        {
            using (SHA1 sha = SHA1.Create())
            using (FileStream stream = File.OpenRead(path))
            {
                return Convert.ToBase64String(sha.ComputeHash(stream));
            }
        }

        private Dictionary<string, Entry> LoadMetadata(Guid peer)
        {
            Dictionary<string, Entry> entries;
            return LoadMetadata().TryGetValue(peer, out entries) ? entries : new Dictionary<string, Entry>();
        }

        /// <summary>What this replica held when it was last synced with each other replica, by that replica's id.</summary>
        private Dictionary<Guid, Dictionary<string, Entry>> LoadMetadata()
        {
            Dictionary<Guid, Dictionary<string, Entry>> peers = new Dictionary<Guid, Dictionary<string, Entry>>();
            string file = Path.Combine(RootDirectoryPath, MetadataFileName);
            if (!File.Exists(file))
            {
                return peers;
            }
            string[] lines = File.ReadAllLines(file);
            // Metadata written for another replica id (the ID file was made anew) is not this replica's.
            if (lines.Length == 0 || lines[0] != "replica\t" + replicaId)
            {
                return peers;
            }
            Dictionary<string, Entry> entries = null;
            foreach (string line in lines.Skip(1))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2 && parts[0] == "peer")
                {
                    peers[Guid.Parse(parts[1])] = entries = new Dictionary<string, Entry>();
                }
                else if (entries != null)
                {
                    entries[parts[0]] = new Entry { Size = long.Parse(parts[1]), Ticks = long.Parse(parts[2]), Hash = parts[3] };
                }
            }
            return peers;
        }

        private Dictionary<string, Entry> Scan()
        {
            Dictionary<string, Entry> entries = new Dictionary<string, Entry>();
            if (!Directory.Exists(RootDirectoryPath))
            {
                return entries;
            }
            foreach (string file in Directory.EnumerateFiles(RootDirectoryPath, "*", SearchOption.AllDirectories))
            {
                string rel = file.Substring(RootDirectoryPath.Length + 1);
                if (!InScope(rel))
                {
                    continue;
                }
                FileInfo info = new FileInfo(file);
                Entry entry = new Entry { Size = info.Length, Ticks = info.LastWriteTimeUtc.Ticks };
                Entry before;
                entry.Hash = previous.TryGetValue(rel, out before) && before.Size == entry.Size && before.Ticks == entry.Ticks
                    ? before.Hash : HashOf(file);
                entries[rel] = entry;
            }
            return entries;
        }

        private bool InScope(string rel)
        {
            string name = Path.GetFileName(rel);
            string folder = Path.GetDirectoryName(rel) + Path.DirectorySeparatorChar;
            return name != MetadataFileName
                && (filter.FileNameIncludes.Count == 0 || filter.FileNameIncludes.Any(p => Matches(name, p)))
                && !filter.FileNameExcludes.Any(p => Matches(name, p))
                && !filter.SubdirectoryExcludes.Any(d => folder.StartsWith(d.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase));
        }

        private static bool Matches(string name, string pattern)
        {
            string regex = "^" + Regex.Escape(pattern.Trim()).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(name, regex, RegexOptions.IgnoreCase);
        }
    }
}
