// Stand-in for Microsoft Sync Framework (Microsoft.Synchronization and its Files provider), which is
// Windows-only and served by no registry. It holds the members this program calls and does the sync
// for real: each replica keeps, in filesync.metadata in its root, what it held when it was last synced
// with each other replica, so the files deleted and renamed since then are found; the orchestrator
// gives each side those and the files it lacks or holds an older copy of (one way or both ways, the
// newer copy winning where both changed).
using System;
using System.Collections.Generic;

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

    public enum SyncDirectionOrder
    {
        Upload,
        Download,
        UploadAndDownload,
        DownloadAndUpload
    }

    public enum ChangeType
    {
        Create,
        Update,
        Delete,
        Rename
    }

    /// <summary>A replica the orchestrator syncs.</summary>
    public abstract class SyncProvider
    {
        internal abstract void DetectChanges(SyncProvider peer);
        internal abstract void ApplyChangesFrom(SyncProvider source, bool keepOwnChanges);
        internal abstract void SaveMetadata();
    }

    /// <summary>Syncs LocalProvider and RemoteProvider in the given direction (Upload: local to remote).</summary>
    public class SyncOrchestrator
    {
        public SyncProvider LocalProvider { get; set; }
        public SyncProvider RemoteProvider { get; set; }
        public SyncDirectionOrder Direction { get; set; }

        public void Synchronize()
        {
            LocalProvider.DetectChanges(RemoteProvider);
            RemoteProvider.DetectChanges(LocalProvider);
            List<SyncProvider[]> steps = new List<SyncProvider[]>();
            if (Direction != SyncDirectionOrder.Download)
            {
                steps.Add(new[] { LocalProvider, RemoteProvider });
            }
            if (Direction != SyncDirectionOrder.Upload)
            {
                steps.Add(new[] { RemoteProvider, LocalProvider });
            }
            if (Direction == SyncDirectionOrder.DownloadAndUpload)
            {
                steps.Reverse();
            }
            foreach (SyncProvider[] step in steps)
            {
                step[1].ApplyChangesFrom(step[0], steps.Count > 1);
            }
            LocalProvider.SaveMetadata();
            RemoteProvider.SaveMetadata();
        }
    }
}
