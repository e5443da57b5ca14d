/*
 * Builds a modal form for one backup job: a name, a Full or Incremental type, a shared
 * BackupSettingsPanel and an editable list of source folders read through Bakup_Source_Display.
 * The constructor fills the controls from the given job row, or keeps the defaults for a new job,
 * and lays them out. Paths typed or browsed are appended to the in-memory table dtSources. Save
 * drops blank source rows and checks the input, inserts or updates the job, stamps each source row
 * with the job ID, hands the table to Bakup_Source_Update, rebuilds the job schedules and closes
 * with OK.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes.dbLayer;

namespace Taldalin.Forms
{
    /// <summary>
    /// Adds or changes a backup job (Bakup_list) with its source folders (Bakup_Source). OK saves
    /// it; a name that already exists is refused and the dialog stays open.
    /// </summary>
    public class BackupJobDialog : Form
    {
        /// <summary>
        /// Job ID as text. "0" marks a new job, and Save uses it to choose insert over update.
        /// </summary>
        private readonly string strJob_ID;
        private readonly TextBox txtName = new TextBox { Width = 300 };
        private readonly ComboBox cboType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
        private readonly BackupSettingsPanel settings = new BackupSettingsPanel();
        private readonly DataGridView grdSources = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false };
        private readonly TextBox txtSource = new TextBox { Width = 300 };
        /// <summary>
        /// Sources of this job as returned by the database layer. Rows added in the dialog stay in
        /// memory until Save passes the whole table to Bakup_Source_Update.
        /// </summary>
        private readonly DataTable dtSources;

        /// <param name="drJob">A row of Bakup_List_Display, or null for a new job.</param>
        public BackupJobDialog(DataRow drJob)
        {
            Text = drJob == null ? "Add backup job" : "Change backup job";
            Width = 640;
            Height = 680;
            StartPosition = FormStartPosition.CenterParent;
            // Job_Type: 1 Full, 2 Incremental
            cboType.Items.AddRange(new object[] { "Full", "Incremental" });
            cboType.SelectedIndex = 0;

            // A new job queries the sources of ID "0". dtSources is then still the same query's
            // table, with the columns that AddSource and Save write into.
            strJob_ID = drJob == null ? "0" : drJob["ID"].ToString();
            using (Backup_dbl objBackup = new Backup_dbl())
            {
                dtSources = objBackup.Bakup_Source_Display(strJob_ID).Tables[0];
            }
            grdSources.DataSource = dtSources;
            // The grid generates its columns only when binding completes, so hiding them has to
            // wait for this event. Every column except Source_Path is hidden, and that one fills
            // the width.
            grdSources.DataBindingComplete += (s, e) =>
            {
                foreach (DataGridViewColumn col in grdSources.Columns)
                {
                    col.Visible = col.Name == "Source_Path";
                }
                grdSources.Columns["Source_Path"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            };
            if (drJob != null)
            {
                txtName.Text = drJob["Backup_name"].ToString();
                // A stored Job_Type of "2" selects index 1 (Incremental). Any other value,
                // including null, shows as Full. Save reverses this with index + 1.
                cboType.SelectedIndex = drJob["Job_Type"].ToString() == "2" ? 1 : 0;
                settings.ShowSettings(drJob);
            }

            TableLayoutPanel top = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top };
            top.Controls.Add(new Label { Text = "Name:", AutoSize = true });
            top.Controls.Add(txtName);
            top.Controls.Add(new Label { Text = "Type:", AutoSize = true });
            top.Controls.Add(cboType);
            settings.Dock = DockStyle.Top;

            Button btnBrowseSource = new Button { Text = "Browse...", AutoSize = true };
            btnBrowseSource.Click += (s, e) => BrowseSource();
            Button btnAddSource = new Button { Text = "Add source folder", AutoSize = true };
            btnAddSource.Click += (s, e) =>
            {
                if (txtSource.Text.Trim() != "")
                {
                    AddSource(txtSource.Text.Trim());
                    txtSource.Clear();
                }
            };
            Button btnOK = new Button { Text = "OK", AutoSize = true };
            btnOK.Click += (s, e) => Save();
            // Its DialogResult closes the form without saving. OK has none, so the form closes
            // only when Save sets DialogResult itself.
            Button btnCancel = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnOK, btnCancel });
            FlowLayoutPanel sourceRow = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            sourceRow.Controls.AddRange(new Control[] { txtSource, btnBrowseSource, btnAddSource });
            CancelButton = btnCancel;

            GroupBox grpSources = new GroupBox { Text = "Source folders", Dock = DockStyle.Fill };
            grpSources.Controls.Add(grdSources);
            // Inside the group the Fill grid is added before the bottom row, so the row is docked
            // first and the grid takes the rest.
            grpSources.Controls.Add(sourceRow);
            // Docking works from the last added control back, so top is placed first, then
            // settings and the buttons, and the Fill group box added first gets only the space
            // left.
            Controls.Add(grpSources);
            Controls.Add(buttons);
            Controls.Add(settings);
            Controls.Add(top);
        }

        /// <summary>
        /// Only Source_Path is set here. The job ID is stamped on every row in Save, because a new
        /// job has no ID until it is inserted.
        /// </summary>
        private void AddSource(string strPath)
        {
            DataRow dr = dtSources.NewRow();
            dr["Source_Path"] = strPath;
            dtSources.Rows.Add(dr);
        }

        private void BrowseSource()
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    txtSource.Text = dlg.SelectedPath;
                }
            }
        }

        private void Save()
        {
            // Commits a cell still being edited, so its value is in dtSources before the blank
            // check.
            grdSources.EndEdit();
            // Select returns an array, so removing rows inside this loop does not disturb the
            // iteration. A path that is null or empty counts as blank.
            foreach (DataRow dr in dtSources.Select("Source_Path IS NULL OR Source_Path = ''"))
            {
                dtSources.Rows.Remove(dr);
            }
            // This runs after blanks are removed, so a list holding only empty paths counts as
            // having no source. The dialog stays open with its edits.
            if (txtName.Text.Trim() == "" || settings.Folder == "" || dtSources.Rows.Count == 0)
            {
                MessageBox.Show("Please give a name, a backup folder and at least one source folder.", Text);
                return;
            }
            // Index 0 (Full) becomes "1" and index 1 (Incremental) becomes "2".
            string strType = (cboType.SelectedIndex + 1).ToString();
            try
            {
                using (Backup_dbl objBackup = new Backup_dbl())
                {
                    string strID = strJob_ID;
                    if (strID == "0")
                    {
                        // Insert returns the new job's ID, which replaces "0" for the source rows
                        // below.
                        strID = objBackup.Bakup_List_Insert(txtName.Text, settings.Folder, strType, settings.Frequency, settings.Time,
                            settings.Keep, "1", settings.Location, settings.Host, settings.User, settings.Password, settings.Passive, settings.FTPPath).ToString();
                    }
                    else
                    {
                        objBackup.Bakup_List_Update(strID, txtName.Text, settings.Folder, strType, settings.Frequency, settings.Time,
                            settings.Keep, "1", settings.Location, settings.Host, settings.User, settings.Password, settings.Passive, settings.FTPPath);
                    }
                    // Every source row, old or new, gets the current job ID, so rows added for a
                    // new job point at the row just inserted.
                    foreach (DataRow dr in dtSources.Rows)
                    {
                        dr["Bakup_list_ID"] = strID;
                    }
                    objBackup.Bakup_Source_Update(dtSources);
                }
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open with its edits, and the schedule rebuild and
                // the OK result are skipped.
                MessageBox.Show(ex.Message, Text);
                return;
            }
            // Rebuilds all job schedules so that a changed name, time or frequency takes effect at
            // once. Setting DialogResult then closes the form, and BackupTab.EditJob reloads its
            // grid on OK.
            BackupTab.ScheduleJobs();
            DialogResult = DialogResult.OK;
        }
    }
}
