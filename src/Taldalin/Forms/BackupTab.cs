/*
 * Shows the backup jobs as three linked grids: selecting a job reloads its source folders, and
 * selecting a source reloads that source's error rows, each through its own Backup_dbl query. A
 * second page edits, runs and restores the application-data backup through a BackupSettingsPanel.
 * The static members keep the EventScheduler schedules in step with the database. StartSchedules
 * builds them and runs missed backups on a pool thread; ScheduleJobs and
 * ScheduleApplicationDataBackup rebuild them after saves, deletes and restores; each trigger calls
 * RunScheduled with the schedule's name. Scheduler INVOKED events make an open tab reload its
 * grids on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using BrameRen.Classes.BAL;
using EventScheduler;
using MelriNix.Classes;
using MelriNix.Classes.dbLayer;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Backup tab of the main window: the folder backup jobs with their sources and error log,
    /// and the application-data backup with its settings, back up now and restore.
    /// </summary>
    public class BackupTab : UserControl
    {
        /// <summary>
        /// Names of the job schedules this class has registered, shared by all instances.
        /// ScheduleJobs removes exactly these before adding the current ones, and it locks on this
        /// list so two rebuilds cannot interleave.
        /// </summary>
        private static readonly List<string> arrJobSchedules = new List<string>();

        private readonly DataGridView grdJobs = Grid();
        private readonly DataGridView grdSources = Grid();
        private readonly DataGridView grdErrors = Grid();
        private readonly BackupSettingsPanel appSettings = new BackupSettingsPanel { Dock = DockStyle.Top };
        private readonly Label lblLastBackup = new Label { AutoSize = true };

        public BackupTab()
        {
            TabControl pages = new TabControl { Dock = DockStyle.Fill };
            pages.TabPages.Add(JobsPage());
            pages.TabPages.Add(ApplicationDataPage());
            Controls.Add(pages);

            // A new job selection reloads the sources, which in turn reloads the errors, so one
            // change refreshes both lower grids.
            grdJobs.SelectionChanged += (s, e) => ShowSources();
            grdSources.SelectionChanged += (s, e) => ShowErrors();
            grdJobs.CellFormatting += ShowErrorStatus;
            grdSources.CellFormatting += ShowErrorStatus;
            // SchedulerEvent is static and would keep a reference to this tab. The handler is
            // removed on Dispose so a closed tab is no longer called.
            Scheduler.SchedulerEvent += OnSchedulerEvent;
            Disposed += (s, e) => Scheduler.SchedulerEvent -= OnSchedulerEvent;
            // Data is loaded on Load, after every control and page has been built.
            Load += (s, e) =>
            {
                ShowJobs();
                ShowApplicationData();
            };
        }

        #region Backup jobs

        private TabPage JobsPage()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(Button("Add...", (s, e) => EditJob(null)));
            // Does nothing when no job row is current.
            buttons.Controls.Add(Button("Change...", (s, e) => { if (SelectedJob() != null) EditJob(SelectedJob()); }));
            buttons.Controls.Add(Button("Delete", (s, e) => DeleteJob()));
            buttons.Controls.Add(Button("Run now", (s, e) => RunJob()));
            buttons.Controls.Add(Button("Refresh", (s, e) => ShowJobs()));

            FlowLayoutPanel errorButtons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            errorButtons.Controls.Add(new Label { Text = "Errors of the selected source", AutoSize = true });
            errorButtons.Controls.Add(Button("Delete errors", (s, e) => DeleteErrors()));

            SplitContainer lower = new SplitContainer { Dock = DockStyle.Fill };
            lower.Panel1.Controls.Add(grdSources);
            // The label is added after the Fill grid, so it is docked first at the top and the
            // grid takes the rest of the panel.
            lower.Panel1.Controls.Add(new Label { Text = "Source folders", Dock = DockStyle.Top });
            lower.Panel2.Controls.Add(grdErrors);
            lower.Panel2.Controls.Add(errorButtons);

            SplitContainer split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.Panel1.Controls.Add(grdJobs);
            split.Panel1.Controls.Add(buttons);
            split.Panel2.Controls.Add(lower);

            TabPage page = new TabPage("Backup jobs");
            page.Controls.Add(split);
            return page;
        }

        private void ShowJobs()
        {
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                grdJobs.DataSource = objBackup.Bakup_List_Display();
            }
            // Only these columns stay visible; ID and the other columns stay in the bound table
            // for lookups.
            ShowColumns(grdJobs, "Backup_name", "Backup_path", "Job_Type_Name", "Schedule_frequency_Name", "Schedule_DateTime",
                "RemoveOlderThan", "Last_backup_date", "Error_Status");
            // Reloads the lower grids for whichever job is current after rebinding.
            ShowSources();
        }

        private DataRow SelectedJob()
        {
            // DataBoundItem is a DataRowView of the bound table. Its Row supplies the ID and name,
            // and the dialog reads the rest of the job's columns from it.
            return grdJobs.CurrentRow == null ? null : ((DataRowView)grdJobs.CurrentRow.DataBoundItem).Row;
        }

        private void ShowSources()
        {
            DataRow drJob = SelectedJob();
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                // With no current job, ID "0" is queried, so the grid is rebound instead of
                // keeping the previous job's sources.
                grdSources.DataSource = objBackup.Bakup_Source_Display(drJob == null ? "0" : drJob["ID"].ToString()).Tables[0];
            }
            ShowColumns(grdSources, "Source_Path", "Error_Status");
            ShowErrors();
        }

        private string SelectedSourceID()
        {
            // Returns "0" when no source is selected, which ShowErrors and DeleteErrors pass on as
            // the ID.
            return grdSources.CurrentRow == null ? "0" : ((DataRowView)grdSources.CurrentRow.DataBoundItem).Row["ID"].ToString();
        }

        private void ShowErrors()
        {
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                grdErrors.DataSource = objBackup.Backup_Source_Error_Display(SelectedSourceID()).Tables[0];
            }
            ShowColumns(grdErrors, "Error_Path", "Error_msg", "Date1");
        }

        private void DeleteErrors()
        {
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                // Deletes every error row of the selected source. Reloading from the jobs down
                // then refreshes the Error_Status shown on both the job and the source rows.
                objBackup.Backup_Source_Error_Delete(SelectedSourceID());
            }
            ShowJobs();
        }

        private void EditJob(DataRow drJob)
        {
            // The dialog is disposed here. The job list is reloaded only when the dialog ends with
            // OK.
            using (BackupJobDialog dlg = new BackupJobDialog(drJob))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ShowJobs();
                }
            }
        }

        private void DeleteJob()
        {
            DataRow drJob = SelectedJob();
            if (drJob == null || MessageBox.Show("Delete the backup job " + drJob["Backup_name"] + "?", "Backup", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                objBackup.Bakup_List_Delete(drJob["ID"].ToString());
            }
            // Rebuilding drops the deleted job's schedule, because ScheduleJobs removes every name
            // it registered and re-adds only the jobs still listed as scheduled.
            ScheduleJobs();
            ShowJobs();
        }

        private void RunJob()
        {
            DataRow drJob = SelectedJob();
            if (drJob == null)
            {
                return;
            }
            string strID = drJob["ID"].ToString();
            string strName = drJob["Backup_name"].ToString();
            // The backup runs on a worker thread so the window stays responsive. ID and name were
            // copied into locals first, so the worker never reads the grid.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (s, e) =>
            {
                using (cls_Backup objBackup = new cls_Backup())
                {
                    objBackup.Backup_Run(strID);
                }
            };
            // This runs back on the UI thread that started the worker, so it can reset the cursor
            // and rebind the grids.
            worker.RunWorkerCompleted += (s, e) =>
            {
                Cursor = Cursors.Default;
                ShowJobs();
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Backup " + strName);
                }
                else
                {
                    // Reads the result from the freshly reloaded job table: a non-null
                    // Error_Status on the run job's row means errors were logged. The ID goes into
                    // the filter unquoted, for example "ID=7".
                    DataRow[] arrRows = ((DataTable)grdJobs.DataSource).Select("ID=" + strID);
                    MessageBox.Show(arrRows.Length > 0 && arrRows[0]["Error_Status"] != DBNull.Value ? "Backup finished with errors; see the errors of its sources." : "Backup finished.", "Backup " + strName);
                }
            };
            Cursor = Cursors.WaitCursor;
            worker.RunWorkerAsync();
        }

        #endregion

        #region Application data

        private TabPage ApplicationDataPage()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            buttons.Controls.Add(Button("Save settings", (s, e) =>
            {
                // SaveApplicationData already reports its own failures, so the confirmation
                // appears only on success.
                if (SaveApplicationData())
                {
                    MessageBox.Show("The application data backup settings are saved.", "Backup");
                }
            }));
            buttons.Controls.Add(Button("Back up now", (s, e) => BackupApplicationData()));
            buttons.Controls.Add(Button("Restore...", (s, e) => RestoreApplicationData()));
            buttons.Controls.Add(lblLastBackup);

            TabPage page = new TabPage("Application data");
            page.Controls.Add(buttons);
            page.Controls.Add(appSettings);
            return page;
        }

        private void ShowApplicationData()
        {
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                DataTable dt = objBackup.Backup_Application_Data_Display().Tables[0];
                // Only the first row is used. With no row the panel keeps its defaults and the
                // label stays empty.
                if (dt.Rows.Count > 0)
                {
                    appSettings.ShowSettings(dt.Rows[0]);
                    lblLastBackup.Text = "Last backup (UTC): " + dt.Rows[0]["Last_backup_date"];
                }
            }
        }

        private bool SaveApplicationData()
        {
            try
            {
                using (Backup_dbl objBackup = new Backup_dbl())
                {
                    // This name identifies the application-data settings and is also the name of
                    // their schedule, which is how RunScheduled tells them apart from jobs.
                    objBackup.Backup_Application_Data_Insert_update(Functions.GetApplicationDataBackup_Name(), appSettings.Folder, appSettings.Frequency,
                        appSettings.Time, appSettings.Keep, "1", appSettings.Location, appSettings.Host, appSettings.User, appSettings.Password,
                        appSettings.Passive, appSettings.FTPPath);
                }
                // Rebuilt after every save so a changed time or an unchecked schedule takes effect
                // at once.
                ScheduleApplicationDataBackup();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Backup");
                return false;
            }
        }

        private void BackupApplicationData()
        {
            // Saves the settings first, so the backup uses what is on screen. A failed save stops
            // here.
            if (!SaveApplicationData())
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            // Runs on the UI thread, so the window waits until the grabber returns.
            using (Backup_Grabber_bal objGrabber = new Backup_Grabber_bal())
            {
                objGrabber.Take_Application_Data_backup_Grabber();
            }
            Cursor = Cursors.Default;
            ShowApplicationData();
        }

        private void RestoreApplicationData()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                // Lists files whose names end with the application-data prefix followed by .xml,
                // plus an All files choice.
                dlg.Filter = "Application data backup (*" + Functions.strAppDataBakupPrefix + ".xml)|*" + Functions.strAppDataBakupPrefix + ".xml|All files|*.*";
                dlg.InitialDirectory = appSettings.Folder;
                // The confirmation appears only after a file has been chosen, because || stops at
                // the first true test.
                if (dlg.ShowDialog(this) != DialogResult.OK
                    || MessageBox.Show("The data of the program is replaced by the backup " + dlg.FileName + ". Continue?", "Restore", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                try
                {
                    using (Backup_Grabber_bal objGrabber = new Backup_Grabber_bal())
                    {
                        objGrabber.Application_Restore(dlg.FileName);
                    }
                    // The restore replaces the program's data, so both schedules are rebuilt from
                    // the restored settings and jobs.
                    ScheduleApplicationDataBackup();
                    ScheduleJobs();
                    MessageBox.Show("The backup is restored.", "Restore");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "Restore");
                }
            }
            // Reloads the page after a restore whether it succeeded or failed. Cancelling returns
            // earlier without reloading.
            ShowJobs();
            ShowApplicationData();
        }

        #endregion

        #region Schedules

        /// <summary>Starts the backup schedules and runs the backups missed while the program was off.</summary>
        public static void StartSchedules()
        {
            // The scheduler is started before any schedule is added.
            Scheduler.Start();
            ScheduleApplicationDataBackup();
            ScheduleJobs();
            // Missed backups run on a pool thread so startup does not wait for them. RunScheduled
            // shows any failure from that thread.
            ThreadPool.QueueUserWorkItem(state => RunMissed());
        }

        /// <summary>(Re)makes the daily schedule of the application-data backup from its stored settings.</summary>
        public static void ScheduleApplicationDataBackup()
        {
            string strName = Functions.GetApplicationDataBackup_Name();
            // Removed by name first so a rebuild never leaves two schedules. If Schedule_frequency
            // is no longer "3", nothing is added back.
            Scheduler.RemoveSchedule(strName);
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                foreach (DataRow dr in objBackup.Backup_Application_Data_Display().Tables[0].Rows)
                {
                    if (dr["Schedule_frequency"].ToString() == "3")
                    {
                        // Schedule_DateTime is converted without a null check, so a daily row
                        // needs a stored time.
                        AddDailySchedule(strName, Convert.ToDateTime(dr["Schedule_DateTime"]));
                    }
                }
            }
        }

        /// <summary>(Re)makes one daily schedule, named as the job, per scheduled backup job.</summary>
        public static void ScheduleJobs()
        {
            lock (arrJobSchedules)
            {
                foreach (string strName in arrJobSchedules)
                {
                    Scheduler.RemoveSchedule(strName);
                }
                arrJobSchedules.Clear();
                using (Backup_dbl objBackup = new Backup_dbl())
                {
                    foreach (DataRow dr in objBackup.Bakup_list_Display_Schduled().Rows)
                    {
                        // The job name is the only link from the schedule back to the job:
                        // RunScheduled runs every scheduled job whose name matches.
                        AddDailySchedule(dr["Backup_name"].ToString(), Convert.ToDateTime(dr["Schedule_DateTime"]));
                        arrJobSchedules.Add(dr["Backup_name"].ToString());
                    }
                }
            }
        }

        /// <summary>The next time of day at the schedule's time, today or tomorrow.</summary>
        private static void AddDailySchedule(string strName, DateTime dtTime)
        {
            // Only the time of day is used. For example, a time of 02:30 set at 14:00 gives today
            // 02:30, which has passed, so the first run is tomorrow at 02:30. Set at 01:00, it
            // first runs today.
            DateTime dtStart = DateTime.Today.Add(dtTime.TimeOfDay);
            // <= pushes a time equal to the current moment to the next day as well.
            if (dtStart <= DateTime.Now)
            {
                dtStart = dtStart.AddDays(1);
            }
            DailySchedule schedule = new DailySchedule(strName, dtStart);
            schedule.OnTrigger += RunScheduled;
            Scheduler.AddSchedule(schedule);
        }

        private static void RunMissed()
        {
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                // The Missing queries return backups that were due but not run. The application
                // data counts as one backup, and each missed job is run by its name.
                if (objBackup.Backup_Application_Data_Display_Missing().Tables[0].Rows.Count > 0)
                {
                    RunScheduled(Functions.GetApplicationDataBackup_Name());
                }
                foreach (DataRow dr in objBackup.Bakup_list_Display_Schduled_Missing().Tables[0].Rows)
                {
                    RunScheduled(dr["Backup_name"].ToString());
                }
            }
        }

        /// <summary>Runs the backup a schedule is named for: the application data or a backup job.</summary>
        public static void RunScheduled(string strName)
        {
            try
            {
                // Any name other than the application-data name is treated as a job name.
                if (strName == Functions.GetApplicationDataBackup_Name())
                {
                    using (Backup_Grabber_bal objGrabber = new Backup_Grabber_bal())
                    {
                        objGrabber.Take_Application_Data_backup_Grabber();
                    }
                    return;
                }
                using (cls_Backup objBackup = new cls_Backup())
                {
                    // Searches only the scheduled jobs, so a job whose schedule has since been
                    // turned off is not run here.
                    foreach (DataRow dr in objBackup.Bakup_list_Display_Schduled().Rows)
                    {
                        if (dr["Backup_name"].ToString() == strName)
                        {
                            objBackup.Backup_Run(dr["ID"].ToString());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Called from scheduler and pool threads, so this message box is shown from
                // whichever thread ran the backup.
                MessageBox.Show(ex.Message, "Backup " + strName);
            }
        }

        private void OnSchedulerEvent(SchedulerEventType type, string strName)
        {
            // Only INVOKED events refresh, and only once the handle exists, because BeginInvoke
            // needs it. BeginInvoke queues the reload on the UI thread, whatever thread raised the
            // event.
            if (type == SchedulerEventType.INVOKED && IsHandleCreated)
            {
                BeginInvoke(new Action(() =>
                {
                    ShowJobs();
                    ShowApplicationData();
                }));
            }
        }

        #endregion

        /// <summary>Error_Status holds the ID of one error row or null; it is shown as "Errors" or blank.</summary>
        private static void ShowErrorStatus(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Any value that is not null or DBNull, for example an error ID of 42, is shown as
            // "Errors". A null value leaves the cell blank.
            if (((DataGridView)sender).Columns[e.ColumnIndex].Name == "Error_Status" && e.Value != null && e.Value != DBNull.Value)
            {
                e.Value = "Errors";
            }
        }

        private static DataGridView Grid()
        {
            // Read-only single-row selection, so CurrentRow is the one row that SelectedJob and
            // SelectedSourceID read.
            return new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
        }

        private static void ShowColumns(DataGridView grid, params string[] arrNames)
        {
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // Names must match exactly. A listed name that the grid lacks is skipped, and
                // every column not listed is hidden.
                col.Visible = Array.IndexOf(arrNames, col.Name) >= 0;
            }
            grid.AutoResizeColumns();
        }

        private static Button Button(string strText, EventHandler click)
        {
            Button btn = new Button { Text = strText, AutoSize = true };
            btn.Click += click;
            return btn;
        }
    }
}
