/*
 * Lists the sync jobs from Sync_List_View and acts on the grid's current row. Its buttons add,
 * change, delete, sync and show errors for that job. Sync now passes the row to a
 * BackgroundWorker, which runs SyncJob off the UI thread; the status label and grid are updated
 * when the worker completes. SyncJob builds a file filter from the job's columns, synchronizes the
 * two roots with two FileSyncProviders, and then writes tag descriptors. RunExtractSyncedTagsVerb
 * is the context-menu entry and works without the tab.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using MelriNix.Classes;
using Microsoft.Synchronization;
using Microsoft.Synchronization.Files;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Sync tab of the main window: the folder sync jobs, Sync now and each job's error log.
    /// </summary>
    public class SyncTab : UserControl
    {
        /// <summary>
        /// Added back once to roots after their trailing separators have been trimmed.
        /// </summary>
        private static readonly string Separator = Path.DirectorySeparatorChar.ToString();

        private readonly DataGridView grid = new DataGridView();
        private readonly ProgressBar progress = new ProgressBar();
        private readonly Label status = new Label();
        private readonly BackgroundWorker worker = new BackgroundWorker();

        public SyncTab()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            AddButton(buttons, "Add...", (s, e) => EditJob(null));
            // SelectedJob is null when the grid has no current row, and in that case nothing
            // opens.
            AddButton(buttons, "Change...", (s, e) => { if (SelectedJob() != null) EditJob(SelectedJob()); });
            AddButton(buttons, "Delete", (s, e) => DeleteJob());
            AddButton(buttons, "Sync now", (s, e) => SyncNow());
            AddButton(buttons, "Errors...", (s, e) => { if (SelectedJob() != null) new SyncErrorsDialog(SelectedJob()["ID"].ToString()).ShowDialog(this); });

            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // With only one row selectable, the current row is always the one job that the buttons
            // act on.
            grid.MultiSelect = false;
            progress.Dock = DockStyle.Bottom;
            status.Dock = DockStyle.Bottom;
            Controls.Add(grid);
            Controls.Add(buttons);
            Controls.Add(status);
            Controls.Add(progress);

            worker.WorkerReportsProgress = true;
            // DoWork runs on a pool thread, so SyncJob receives only the row and the worker and
            // touches no controls.
            worker.DoWork += (s, e) => SyncJob((DataRow)e.Argument, worker);
            // ProgressChanged is raised on the UI thread. The percentage must fit the bar's 0–100
            // range, or setting Value throws.
            worker.ProgressChanged += (s, e) => progress.Value = e.ProgressPercentage;
            worker.RunWorkerCompleted += (s, e) =>
            {
                // An exception thrown in SyncJob arrives here in e.Error and is shown as text
                // rather than ending the program.
                status.Text = e.Error != null ? "Sync failed: " + e.Error.Message : "Sync finished";
                // The grid reloads after every run, so it shows the updated LastSync date.
                LoadJobs();
            };
            LoadJobs();
        }

        private static void AddButton(FlowLayoutPanel panel, string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            panel.Controls.Add(button);
        }

        public void LoadJobs()
        {
            using (cls_SyncManager sm = new cls_SyncManager())
            {
                // The jobs are listed in ascending ID order.
                grid.DataSource = sm.Sync_List_View("Sync_List.ID", "ASC").Tables[0];
            }
        }

        private DataRow SelectedJob()
        {
            // The grid is bound to a DataTable, so the bound item is a DataRowView and its Row is
            // the job.
            return grid.CurrentRow == null ? null : ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
        }

        private void EditJob(DataRow job)
        {
            using (SyncJobDialog dialog = new SyncJobDialog(job))
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    LoadJobs();
                }
            }
        }

        private void DeleteJob()
        {
            DataRow job = SelectedJob();
            if (job != null && MessageBox.Show("Delete this sync job?", "Sync", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                new cls_SyncManager().Sync_List_Delete(Convert.ToInt32(job["ID"]));
                LoadJobs();
            }
        }

        private void SyncNow()
        {
            DataRow job = SelectedJob();
            // RunWorkerAsync throws while a run is busy, so a click during a sync is ignored.
            if (job != null && !worker.IsBusy)
            {
                status.Text = "Syncing " + job["SourcePath"] + " and " + job["DestnationPath"] + "...";
                progress.Value = 0;
                worker.RunWorkerAsync(job);
            }
        }

        /// <summary>
        /// Runs one job (a row of Sync_List_View): syncs its folders with its filters, then carries
        /// the chosen tags to the destination paths through an ORGSync descriptor there.
        /// </summary>
        public static void SyncJob(DataRow job, BackgroundWorker backgroundWorker)
        {
            cls_SyncManager sm = new cls_SyncManager();
            int id = Convert.ToInt32(job["ID"]);
            // Spaces are trimmed first and then trailing separators, e.g. "C:\Photos\ " becomes
            // "C:\Photos". The separator is added back only once later.
            string source = job["SourcePath"].ToString().Trim().TrimEnd(Path.DirectorySeparatorChar);
            string destination = job["DestnationPath"].ToString().Trim().TrimEnd(Path.DirectorySeparatorChar);
            bool isLabel = Convert.ToBoolean(job["Label"]), isComment = Convert.ToBoolean(job["Comment"]), isBookmark = Convert.ToBoolean(job["Bookmark"]);
            int dateType = Convert.ToInt32(job["DateType"]);
            // Old errors are cleared so the log holds only what this run skips.
            sm.ClearSyncError(id);

            FileSyncScopeFilter filter = new FileSyncScopeFilter();
            // The per-root file whose path is given to GetSyncID, and the ORGSync descriptor
            // files, are kept out of the sync.
            filter.FileNameExcludes.Add("TaldalinFile.ID");
            filter.FileNameExcludes.Add("ORGSync*.xml");
            // FilterFormat1 1 (only these formats) makes each pattern an include; FilterFormat1 2
            // makes it an exclude. FilterFormat1 0 gives no patterns at all.
            foreach (string pattern in KindPatterns(job).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                (Convert.ToInt32(job["FilterFormat1"]) == 1 ? filter.FileNameIncludes : filter.FileNameExcludes).Add(pattern);
            }
            // One filter serves both providers, so the top-level folder names of both roots are
            // excluded by name in both. For example, Raw in the source and Old in the destination
            // are excluded on both sides.
            if (!Convert.ToBoolean(job["SubFolders"]))
            {
                foreach (string root in new[] { source, destination })
                {
                    foreach (string folder in Directory.GetDirectories(root))
                    {
                        filter.SubdirectoryExcludes.Add(Path.GetFileName(folder));
                    }
                }
            }

            // Collects every rename applied in either direction, so Sync_Descriptor can move tags
            // from old paths to new ones.
            DataTable renames = new DataTable();
            renames.Columns.Add("OldPath", typeof(string));
            renames.Columns.Add("NewPath", typeof(string));
            // Each root's replica ID comes from GetSyncID on that root's TaldalinFile.ID file.
            using (FileSyncProvider sourceProvider = new FileSyncProvider(sm.GetSyncID(Path.Combine(source, "TaldalinFile.ID")).GetGuidId, source, filter, FileSyncOptions.None))
            using (FileSyncProvider destinationProvider = new FileSyncProvider(sm.GetSyncID(Path.Combine(destination, "TaldalinFile.ID")).GetGuidId, destination, filter, FileSyncOptions.None))
            {
                // Both providers get the same handlers, so date filtering, rename tracking and
                // error logging work in both directions.
                foreach (FileSyncProvider provider in new[] { sourceProvider, destinationProvider })
                {
                    provider.ApplyingChange += (s, e) =>
                    {
                        // Only when a date type is chosen, and only for changes that carry
                        // NewFileData, is the change tested. A change is skipped when IsDirsbyDate
                        // returns false for the job's range.
                        if (dateType != 0 && e.NewFileData != null)
                        {
                            e.SkipChange = !sm.IsDirsbyDate(dateType, e.NewFileData, Convert.ToDateTime(job["DateFrom"]), Convert.ToDateTime(job["DateTo"]));
                        }
                    };
                    provider.AppliedChange += (s, e) =>
                    {
                        if (e.ChangeType == ChangeType.Rename)
                        {
                            renames.Rows.Add(e.OldFilePath, e.NewFilePath);
                        }
                    };
                    // Logs the file's current path, or its new path when there is none, together
                    // with the exception message.
                    provider.SkippedChange += (s, e) => sm.SaveSyncError(id, e.CurrentFilePath ?? e.NewFilePath, e.Exception.Message);
                }
                // Two-way (SyncOption1 1) syncs both ways; any other value only uploads from the
                // source (local) to the destination (remote).
                SyncOrchestrator orchestrator = new SyncOrchestrator
                {
                    LocalProvider = sourceProvider,
                    RemoteProvider = destinationProvider,
                    Direction = Convert.ToInt32(job["SyncOption1"]) == 1 ? SyncDirectionOrder.UploadAndDownload : SyncDirectionOrder.Upload
                };
                orchestrator.Synchronize();
            }

            // Descriptors are written only when at least one tag kind is to be carried. Both roots
            // are passed with one trailing separator.
            if (isLabel || isComment || isBookmark)
            {
                sm.Sync_Descriptors_Generate_XML_On_Desctination(source + Separator, destination + Separator, isLabel, isComment, isBookmark);
                sm.Sync_Descriptor(destination + Separator, renames, source + Separator, destination + Separator, isLabel, isComment, isBookmark, backgroundWorker);
            }
            // Any exception above skips this line, so the last sync date changes only after a run
            // that completes.
            sm.Update_Sync_List_LastSyncDate(id.ToString());
        }

        /// <summary>The job's file kinds and other extensions as GetFiles patterns ("*.jpg,*.png").</summary>
        private static string KindPatterns(DataRow job)
        {
            // "All" gives an empty string, which yields no patterns.
            if (Convert.ToInt32(job["FilterFormat1"]) == 0)
            {
                return "";
            }
            ArrayList kinds = new ArrayList();
            // Others is left out here because it uses FileOtherExtention below rather than the
            // lookup.
            foreach (string kind in new[] { "Image", "Video", "Spreadsheet", "Presentation", "Documents", "Audio", "Webpage" })
            {
                if (Convert.ToBoolean(job["Is" + kind]))
                {
                    kinds.Add(kind);
                }
            }
            string extensions = kinds.Count == 0 ? "" : new cls_Label().GetSelected_FileExtention(kinds);
            if (Convert.ToBoolean(job["IsOthers"]))
            {
                // If no kind was chosen, this leaves a leading comma, which is harmless because
                // the split drops empty entries.
                extensions += "," + job["FileOtherExtention"];
            }
            string patterns = "";
            // Commas, semicolons and spaces all separate extensions, and a leading "*" or "." is
            // stripped. For example, "jpg; .png *.gif" becomes ",*.jpg,*.png,*.gif".
            foreach (string extension in extensions.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                patterns += ",*." + extension.Trim().TrimStart('*', '.');
            }
            // The leading comma is removed, and the result is empty when no extension was found.
            return patterns.TrimStart(',');
        }

        /// <summary>Verb Extract_synced_tags: takes in the tags synced into the chosen folders.</summary>
        public static void RunExtractSyncedTagsVerb(ArrayList arrFolders)
        {
            cls_SyncManager sm = new cls_SyncManager();
            // Created here only to be handed to SyncTags_Async, with progress reporting on.
            BackgroundWorker backgroundWorker = new BackgroundWorker { WorkerReportsProgress = true };
            string done = "";
            foreach (string folder in arrFolders)
            {
                // Only folders where IsTagsFileExist holds are processed and listed.
                if (sm.IsTagsFileExist(folder))
                {
                    // The folder is passed with exactly one trailing separator.
                    sm.SyncTags_Async(folder.TrimEnd(Path.DirectorySeparatorChar) + Separator, 1, 1, 1, backgroundWorker);
                    done += Environment.NewLine + folder;
                }
            }
            // Each processed folder is shown on its own line.
            MessageBox.Show(done == "" ? "No synced tags were found in the chosen folders." : "Synced tags taken in for:" + done, "Extract synced tags");
        }
    }
}
