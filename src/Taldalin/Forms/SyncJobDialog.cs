/*
 * Edits the settings of one sync job. With a null row the dialog starts from defaults and Save
 * inserts a new job. With a row, the controls are filled from it, its ID is kept, and Save updates
 * that job. Combo boxes and checkboxes map straight onto stored values: combo indexes become
 * integers and checkbox states become booleans. Save checks the paths first and sets DialogResult
 * to OK only after writing, so a caller reloads its list only after a real change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes;

namespace Taldalin.Forms
{
    /// <summary>
    /// Adds a folder sync job, or changes one (a row of Sync_List_View), with every setting the
    /// Sync_List table holds.
    /// </summary>
    public class SyncJobDialog : Form
    {
        /// <summary>
        /// The order is significant. Index i matches the column "Is"+Kinds[i] and the i-th kind
        /// argument passed to Sync_List_Insert and Sync_List_Update.
        /// </summary>
        private static readonly string[] Kinds = { "Image", "Video", "Spreadsheet", "Presentation", "Documents", "Audio", "Webpage", "Others" };

        /// <summary>
        /// The ID stays 0 for a new job, and Save tests for 0 to choose between insert and update.
        /// </summary>
        private readonly int id;
        private readonly TextBox source = new TextBox { Width = 380 };
        private readonly TextBox destination = new TextBox { Width = 380 };
        private readonly ComboBox direction = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly ComboBox filterFormat = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        /// <summary>
        /// Holds one checkbox per entry of Kinds, at the same index. The checkboxes are created in
        /// the constructor loop.
        /// </summary>
        private readonly CheckBox[] kinds = new CheckBox[Kinds.Length];
        private readonly TextBox otherExtensions = new TextBox { Width = 200 };
        private readonly ComboBox dateType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private readonly DateTimePicker dateFrom = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short };
        private readonly DateTimePicker dateTo = new DateTimePicker { Width = 130, Format = DateTimePickerFormat.Short };
        private readonly CheckBox subFolders = new CheckBox { Text = "Include subfolders", AutoSize = true, Checked = true };
        private readonly CheckBox labels = new CheckBox { Text = "Labels", AutoSize = true, Checked = true };
        private readonly CheckBox comments = new CheckBox { Text = "Comments", AutoSize = true, Checked = true };
        private readonly CheckBox bookmarks = new CheckBox { Text = "Bookmarks", AutoSize = true, Checked = true };

        public SyncJobDialog(DataRow job)
        {
            Text = job == null ? "Add sync job" : "Change sync job";
            Width = 780;
            Height = 420;
            direction.Items.AddRange(new object[] { "One-way", "Two-way" });
            filterFormat.Items.AddRange(new object[] { "All", "Sync only following formats", "Don't sync following formats" });
            dateType.Items.AddRange(new object[] { "Any date", "Modified Date", "Created Date", "Accessed Date" });
            // This chained assignment selects the first item in all three lists: One-way, All and
            // Any date.
            direction.SelectedIndex = filterFormat.SelectedIndex = dateType.SelectedIndex = 0;

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true };
            panel.Controls.Add(Row(new Label { Text = "Source folder", Width = 110 }, source, BrowseButton(source)));
            panel.Controls.Add(Row(new Label { Text = "Destination", Width = 110 }, destination, BrowseButton(destination)));
            panel.Controls.Add(Row(new Label { Text = "Direction", Width = 110 }, direction, subFolders));
            panel.Controls.Add(Row(new Label { Text = "File kinds", Width = 110 }, filterFormat));
            // Calling Row with no controls gives an empty row, which the loop then fills with the
            // kind checkboxes.
            FlowLayoutPanel kindRow = Row();
            for (int i = 0; i < Kinds.Length; i++)
            {
                kinds[i] = new CheckBox { Text = Kinds[i], AutoSize = true };
                kindRow.Controls.Add(kinds[i]);
            }
            panel.Controls.Add(kindRow);
            panel.Controls.Add(Row(new Label { Text = "Other extensions", Width = 110 }, otherExtensions));
            panel.Controls.Add(Row(new Label { Text = "Date filter", Width = 110 }, dateType, dateFrom, dateTo));
            panel.Controls.Add(Row(new Label { Text = "Carry along", Width = 110 }, labels, comments, bookmarks));
            // OK has no DialogResult of its own, so the form stays open when Save rejects the
            // paths. Save closes the form itself on success.
            Button ok = new Button { Text = "OK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Save();
            panel.Controls.Add(Row(ok, cancel));
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;

            if (job != null)
            {
                // Once the ID is nonzero, Save updates this job instead of inserting a new one.
                id = Convert.ToInt32(job["ID"]);
                source.Text = job["SourcePath"].ToString();
                destination.Text = job["DestnationPath"].ToString();
                // The stored numbers are used as list indexes, so they must lie within each
                // combo's items. For example, SyncOption1 1 selects Two-way.
                direction.SelectedIndex = Convert.ToInt32(job["SyncOption1"]);
                filterFormat.SelectedIndex = Convert.ToInt32(job["FilterFormat1"]);
                for (int i = 0; i < Kinds.Length; i++)
                {
                    // The column name is built from the kind, e.g. "IsImage" or "IsOthers".
                    kinds[i].Checked = Convert.ToBoolean(job["Is" + Kinds[i]]);
                }
                otherExtensions.Text = job["FileOtherExtention"].ToString();
                dateType.SelectedIndex = Convert.ToInt32(job["DateType"]);
                // The date range loads only when DateFrom is set. DateTo is read alongside it, so
                // both are expected to be set together.
                if (job["DateFrom"] != DBNull.Value)
                {
                    dateFrom.Value = Convert.ToDateTime(job["DateFrom"]);
                    dateTo.Value = Convert.ToDateTime(job["DateTo"]);
                }
                subFolders.Checked = Convert.ToBoolean(job["SubFolders"]);
                labels.Checked = Convert.ToBoolean(job["Label"]);
                comments.Checked = Convert.ToBoolean(job["Comment"]);
                bookmarks.Checked = Convert.ToBoolean(job["Bookmark"]);
            }
        }

        /// <summary>
        /// Lays the controls out left to right on one line that sizes itself to fit them.
        /// </summary>
        private static FlowLayoutPanel Row(params Control[] controls)
        {
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        /// <summary>
        /// Makes a "..." button that opens a folder browser and writes the chosen path into the
        /// given box.
        /// </summary>
        private static Button BrowseButton(TextBox box)
        {
            Button button = new Button { Text = "...", Width = 30 };
            button.Click += (s, e) =>
            {
                // The browser opens at the box's current text, and the box changes only when the
                // user confirms with OK.
                using (FolderBrowserDialog browse = new FolderBrowserDialog { SelectedPath = box.Text })
                {
                    if (browse.ShowDialog() == DialogResult.OK)
                    {
                        box.Text = browse.SelectedPath;
                    }
                }
            };
            return button;
        }

        private void Save()
        {
            cls_SyncManager sm = new cls_SyncManager();
            // Both paths are checked after trimming, the same trimmed values that are stored
            // below.
            if (!sm.IsValidPath(source.Text.Trim()) || !sm.IsValidPath(destination.Text.Trim()))
            {
                MessageBox.Show("Choose an existing source and destination folder.", Text);
                return;
            }
            // Dates stay null for Any date (index 0), so no range is stored. Otherwise only the
            // date part is kept and the time of day is dropped.
            object from = null, to = null;
            if (dateType.SelectedIndex != 0)
            {
                from = dateFrom.Value.Date;
                to = dateTo.Value.Date;
            }
            // A job that came from a row has a nonzero ID and is updated. A new job keeps ID 0 and
            // is inserted.
            if (id == 0)
            {
                sm.Sync_List_Insert(source.Text.Trim(), destination.Text.Trim(), direction.SelectedIndex, filterFormat.SelectedIndex,
                    kinds[0].Checked, kinds[1].Checked, kinds[2].Checked, kinds[3].Checked, kinds[4].Checked, kinds[5].Checked, kinds[6].Checked, kinds[7].Checked,
                    otherExtensions.Text.Trim(), dateType.SelectedIndex, from, to, bookmarks.Checked, labels.Checked, comments.Checked, subFolders.Checked);
            }
            else
            {
                sm.Sync_List_Update(id, source.Text.Trim(), destination.Text.Trim(), direction.SelectedIndex, filterFormat.SelectedIndex,
                    kinds[0].Checked, kinds[1].Checked, kinds[2].Checked, kinds[3].Checked, kinds[4].Checked, kinds[5].Checked, kinds[6].Checked, kinds[7].Checked,
                    otherExtensions.Text.Trim(), dateType.SelectedIndex, from, to, bookmarks.Checked, labels.Checked, comments.Checked, subFolders.Checked);
            }
            // On a modal form, setting DialogResult closes it and hands OK back to ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
