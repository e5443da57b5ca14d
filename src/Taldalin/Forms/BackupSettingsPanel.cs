/*
 * Lays out the fields for a backup destination and schedule in a two-column table of captions and
 * controls, and converts them to and from the string codes the database layer stores. ShowSettings
 * copies a stored row into the controls. The read-only properties Keep, Frequency, Time, Location
 * and Passive encode the control states for the callers' insert and update calls. Choosing FTP
 * enables the FTP fields, and the check button passes those fields to
 * cls_Zip.IsValid_RemoteLocation and shows its result as text.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes;

namespace Taldalin.Forms
{
    /// <summary>
    /// The settings a backup job and the application-data backup share: the folder, how many to
    /// keep, the daily time and the location (local folder or FTP), in the columns of Bakup_list
    /// and Backup_Application_Data.
    /// </summary>
    public class BackupSettingsPanel : TableLayoutPanel
    {
        private readonly TextBox txtFolder = new TextBox { Width = 300 };
        /// <summary>
        /// Starts at 5 for a panel that is never filled from a row. ShowSettings raises stored
        /// values below 1 to the minimum.
        /// </summary>
        private readonly NumericUpDown numKeep = new NumericUpDown { Minimum = 1, Maximum = 999, Value = 5 };
        private readonly CheckBox chkDaily = new CheckBox { Text = "Daily at", AutoSize = true };
        /// <summary>
        /// Only the time of day is edited. The date part of Value is whatever the picker holds, and
        /// the schedule code reads only TimeOfDay.
        /// </summary>
        private readonly DateTimePicker dtpTime = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true, Width = 120 };
        /// <summary>
        /// Both radio buttons sit in the same FlowLayoutPanel, so checking one by a click clears
        /// the other.
        /// </summary>
        private readonly RadioButton rdoLocal = new RadioButton { Text = "Local folder", Checked = true, AutoSize = true };
        private readonly RadioButton rdoFTP = new RadioButton { Text = "FTP", AutoSize = true };
        private readonly TextBox txtHost = new TextBox { Width = 200 };
        private readonly TextBox txtUser = new TextBox { Width = 200 };
        private readonly TextBox txtPassword = new TextBox { Width = 200, UseSystemPasswordChar = true };
        private readonly TextBox txtFTPPath = new TextBox { Width = 200, Text = "/" };
        private readonly CheckBox chkPassive = new CheckBox { Text = "Passive mode", Checked = true, AutoSize = true };

        public BackupSettingsPanel()
        {
            ColumnCount = 2;
            AutoSize = true;
            Button btnBrowse = new Button { Text = "Browse...", AutoSize = true };
            btnBrowse.Click += (s, e) =>
            {
                // The browser opens at the folder currently typed in, if any.
                using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtFolder.Text = dlg.SelectedPath;
                    }
                }
            };
            Button btnCheck = new Button { Text = "Check FTP location", AutoSize = true };
            // Checks the values now in the fields, which need not be saved yet.
            btnCheck.Click += (s, e) => MessageBox.Show(CheckRemoteLocation(), "FTP");
            // CheckedChanged also fires when choosing Local clears FTP, so this one handler covers
            // both directions.
            rdoFTP.CheckedChanged += (s, e) => ShowFTP();

            AddRow("Backup folder:", Row(txtFolder, btnBrowse));
            AddRow("Keep:", Row(numKeep, new Label { Text = "backups", AutoSize = true }));
            AddRow("Schedule:", Row(chkDaily, dtpTime));
            AddRow("Location:", Row(rdoLocal, rdoFTP));
            AddRow("FTP host:", txtHost);
            AddRow("FTP user:", txtUser);
            AddRow("FTP password:", txtPassword);
            AddRow("FTP folder:", txtFTPPath);
            AddRow("", Row(chkPassive, btnCheck));
            // Runs once so the FTP fields start disabled, matching the default Local choice.
            ShowFTP();
        }

        /// <summary>
        /// Trimmed, so a folder of only spaces reads as "" and BackupJobDialog.Save refuses it.
        /// </summary>
        public string Folder { get { return txtFolder.Text.Trim(); } set { txtFolder.Text = value; } }
        /// <summary>
        /// The decimal has no fraction digits, so the default gives "5".
        /// </summary>
        public string Keep { get { return numKeep.Value.ToString(); } }
        /// <summary>3 (Daily, Schedule_frequency) or 0 for no schedule.</summary>
        public string Frequency { get { return chkDaily.Checked ? "3" : "0"; } }
        /// <summary>
        /// The full date and time, formatted with the current culture.
        /// </summary>
        public string Time { get { return dtpTime.Value.ToString(); } }
        /// <summary>1 local folder, 2 FTP (Backup_Location_ID).</summary>
        public string Location { get { return rdoFTP.Checked ? "2" : "1"; } }
        public string Host { get { return txtHost.Text.Trim(); } set { txtHost.Text = value; } }
        public string User { get { return txtUser.Text.Trim(); } set { txtUser.Text = value; } }
        public string Password { get { return txtPassword.Text.Trim(); } set { txtPassword.Text = value; } }
        public string FTPPath { get { return txtFTPPath.Text.Trim(); } set { txtFTPPath.Text = value; } }
        public string Passive { get { return chkPassive.Checked ? "1" : "0"; } }

        /// <summary>Shows the values of a Bakup_list or Backup_Application_Data row.</summary>
        public void ShowSettings(DataRow dr)
        {
            Folder = dr["Backup_path"].ToString();
            // A stored 0 or negative count is lifted to 1 before it reaches the control.
            numKeep.Value = Math.Max(numKeep.Minimum, Convert.ToDecimal(dr["RemoveOlderThan"]));
            chkDaily.Checked = dr["Schedule_frequency"].ToString() == "3";
            // A null Schedule_DateTime leaves the picker at its current value.
            if (dr["Schedule_DateTime"] != DBNull.Value)
            {
                dtpTime.Value = Convert.ToDateTime(dr["Schedule_DateTime"]);
            }
            rdoFTP.Checked = dr["Backup_Location_ID"].ToString() == "2";
            // Set explicitly because clearing rdoFTP in code does not check the other button.
            rdoLocal.Checked = !rdoFTP.Checked;
            Host = dr["FTP_Host"].ToString();
            User = dr["FTP_User"].ToString();
            Password = dr["FTP_Password"].ToString();
            FTPPath = dr["FTP_Path"].ToString();
            // Any value but "1", including null, turns passive mode off, although a new panel
            // starts with it on.
            chkPassive.Checked = dr["Passive_Mode"].ToString() == "1";
        }

        /// <summary>The answer of cls_Zip.IsValid_RemoteLocation for the FTP fields, in words.</summary>
        public string CheckRemoteLocation()
        {
            using (cls_Zip objZip = new cls_Zip())
            {
                // Passive mode goes in as the checkbox's bool, not as the "1"/"0" string of
                // Passive.
                switch (objZip.IsValid_RemoteLocation(Host, User, Password, chkPassive.Checked, FTPPath))
                {
                    case 0: return "The FTP location is valid.";
                    case 1: return "The FTP component could not be unlocked.";
                    case 2: return "Could not connect to the FTP server; check the host, user name and password.";
                    case 3: return "The FTP folder " + FTPPath + " could not be opened.";
                    // Any return code other than 0 to 3 ends up in this generic message.
                    default: return "The FTP location could not be checked.";
                }
            }
        }

        private void ShowFTP()
        {
            foreach (Control c in new Control[] { txtHost, txtUser, txtPassword, txtFTPPath, chkPassive })
            {
                c.Enabled = rdoFTP.Checked;
            }
        }

        private void AddRow(string caption, Control control)
        {
            // Each call adds two cells, the caption and then the control. With ColumnCount 2 they
            // fill one table row, so the order of the AddRow calls is the order on screen. An
            // empty caption still adds a label to keep the columns aligned.
            Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            Controls.Add(control);
        }

        private static FlowLayoutPanel Row(params Control[] controls)
        {
            // WrapContents false keeps the controls side by side on one line. Zero margin lines
            // the row up with single controls in the table.
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
            row.Controls.AddRange(controls);
            return row;
        }
    }
}
