// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization and its Files provider), which is
// Windows-only and served by no registry. It holds the members this program calls.
using System;

namespace Microsoft.Synchronization
{
    /// <summary>The identity of one replica (one synced folder), kept in its TaldalinFile.ID file.</summary>
    public class SyncId
    {
        public SyncId(Guid id)
        {
            GetGuidId = id;
        }

        public Guid GetGuidId { get; private set; }
    }
}

namespace Microsoft.Synchronization.Files
{
    /// <summary>The dates of one file, as the sync filters read them.</summary>
    public class FileData
    {
        public DateTime LastWriteTime { get; set; }
        public DateTime CreationTime { get; set; }
        public DateTime LastAccessTime { get; set; }
    }
}
