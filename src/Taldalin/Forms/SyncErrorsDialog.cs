/*
 * Shows the error rows of one sync job in a read-only grid and deletes the rows the user selects.
 * The report is loaded once in the constructor and loaded again after each delete, so the grid
 * always reflects the stored rows. The label at the top shows the job's two roots, joined by
 * "<->".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes;

namespace Taldalin.Forms
{
    /// <summary>The error log of one sync job (Sync_List_Error_Report), with delete.</summary>
    public class SyncErrorsDialog : Form
    {
        private readonly string jobId;
        private readonly DataGridView grid = new DataGridView();
        private readonly Label roots = new Label { Dock = DockStyle.Top, AutoSize = true };

        public SyncErrorsDialog(string jobId)
        {
            // This ID picks the report rows and is fixed for the dialog's life.
            this.jobId = jobId;
            Text = "Sync errors";
            Width = 800;
            Height = 400;
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            Button delete = new Button { Text = "Delete" };
            delete.Click += (s, e) => DeleteSelected();
            Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            buttons.Controls.Add(delete);
            buttons.Controls.Add(close);
            Controls.Add(grid);
            Controls.Add(roots);
            Controls.Add(buttons);
            CancelButton = close;
            LoadErrors();
        }

        private void LoadErrors()
        {
            // The report must hold at least two tables. The first holds the error rows, and the
            // second holds the job's paths in its first row.
            DataSet report = new cls_SyncManager().Sync_List_Error_Report(jobId);
            grid.DataSource = report.Tables[0];
            // If the second table is empty, the label keeps its earlier text.
            if (report.Tables[1].Rows.Count > 0)
            {
                roots.Text = report.Tables[1].Rows[0]["SourcePath"] + "  <->  " + report.Tables[1].Rows[0]["DestnationPath"];
            }
        }

        private void DeleteSelected()
        {
            List<string> ids = new List<string>();
            foreach (DataGridViewRow row in grid.SelectedRows)
            {
                // The grid is bound to a DataTable, so each row's DataBoundItem is a DataRowView
                // and its ID column can be read directly.
                ids.Add(((DataRowView)row.DataBoundItem)["ID"].ToString());
            }
            // The IDs go out as one comma list, e.g. "4,7,9". With nothing selected, an empty
            // string is passed.
            new cls_SyncManager().Sync_List_Error_Delete_Multiple(string.Join(",", ids));
            // The grid reloads so that deleted rows disappear.
            LoadErrors();
        }
    }
}
