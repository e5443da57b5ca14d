/*
 * Builds the Downloads tab: a top panel of entry fields and buttons, a grid of download rows and a
 * status line, all driven through one Download_List_P. ShowList loads one list (Pending,
 * Downloaded, Errors, Archives or Bookmarks) into the grid, and RefreshCounts puts each list's
 * count on its button. Most actions change the stored list first, then either patch the affected
 * grid rows or reload the current list. Downloads copy the rows into DownloadJob objects on the UI
 * thread, save the files on downloadWorker, and mark each row as its progress report arrives.
 * CurrentList is the state the actions share; adding and downloading all pending switch it to
 * Pending first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BrameRen.Classes;
using BrameRen.Classes.Presentation_L;
using Download_List = BrameRen.Classes.Entity.Download_List;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Downloads tab of the main window: the download list (Download_List_P on a grid with its
    /// named columns), its lists and counts, downloading, and the web search.
    /// </summary>
    public partial class DownloadsTab : UserControl
    {
        /// <summary>
        /// The single helper every action goes through, for loading lists, saving changes and
        /// filling or patching grid rows by the column names set up in the constructor.
        /// </summary>
        private readonly Download_List_P downloads = new Download_List_P();
        private readonly FlowLayoutPanel tools = new FlowLayoutPanel();
        public readonly TextBox txtURLs = new TextBox();
        public readonly ComboBox cmbType = new ComboBox();
        public readonly TextBox txtFolder = new TextBox();
        public readonly DataGridView grid = new DataGridView();
        /// <summary>
        /// List buttons by display type, filled by AddListButton; SetCount looks buttons up here,
        /// so every type RefreshCounts sets needs a button first.
        /// </summary>
        private readonly Dictionary<int, Button> listButtons = new Dictionary<int, Button>();
        private readonly Label lblStatus = new Label();
        private readonly BackgroundWorker downloadWorker = new BackgroundWorker();

        public DownloadsTab()
        {
            tools.Dock = DockStyle.Top;
            tools.AutoSize = true;

            txtURLs.Multiline = true;
            txtURLs.ScrollBars = ScrollBars.Vertical;
            txtURLs.Width = 420;
            txtURLs.Height = 48;
            cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbType.Width = 340;
            txtFolder.Width = 260;
            AddTool(new Label { Text = "URLs (one a line):", AutoSize = true });
            AddTool(txtURLs);
            AddTool(cmbType);
            AddTool(txtFolder);
            AddButton("Folder...", ChooseFolder);
            AddButton("Add", (s, e) => AddURLs());
            // The flow break ends this row of tools, so the search row InitializeSearch adds
            // starts on a line of its own.
            tools.SetFlowBreak(AddButton("Add links of page", (s, e) => AddLinksOfPage()), true);

            InitializeSearch();

            // The list buttons must exist before the ShowList at the end of the constructor, since
            // its RefreshCounts indexes listButtons by type.
            AddListButton(Download_Display_Type.Pending, "Pending");
            AddListButton(Download_Display_Type.Downloaded, "Downloaded");
            AddListButton(Download_Display_Type.Error, "Errors");
            AddListButton(Download_Display_Type.Archives, "Archives");
            tools.SetFlowBreak(AddListButton(Download_Display_Type.Bookmarks, "Bookmarks"), true);

            AddButton("Download selected", (s, e) => Download(false));
            AddButton("Download all pending", (s, e) => Download(true));
            AddButton("Change URL", (s, e) => ChangeURL());
            AddButton("Set type and folder", (s, e) => SetTypeAndFolder());
            AddButton("Remove", (s, e) => Remove());
            AddButton("Bookmark", (s, e) => Bookmark(true));
            AddButton("Unbookmark", (s, e) => Bookmark(false));
            AddButton("Archive", (s, e) => Archive(true));
            AddButton("Unarchive", (s, e) => Archive(false));
            AddButton("Mark as not downloaded", (s, e) => MarkAsNotDownloaded());
            AddButton("Copy", (s, e) => Copy());

            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // The bookmark image column comes first, and its cell's Tag holds whether the row is
            // bookmarked, which Grid_CellContentClick reads. The column names below are the keys
            // the actions use to reach cells.
            grid.Columns.Add(new DataGridViewImageColumn { Name = "imgBookmarks", HeaderText = "", Width = 24 });
            AddColumn("ID", "ID", 50);
            // The URL cell shows the title or URL and wraps; Download reads the actual address
            // from this cell's Tag, not its value.
            AddColumn("URL", "Title / URL", 360).DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            AddColumn("Download_Location", "Folder", 180);
            // Type id and status are kept in hidden columns; Download reads each row's type id
            // from here.
            AddColumn("Download_Type_ID", "Type ID", 40).Visible = false;
            AddColumn("Download_Type_Text", "Type", 200);
            AddColumn("Status", "Status", 40).Visible = false;
            AddColumn("Download_Status_Text", "Status", 80);
            AddColumn("AddedDate", "Added", 130);
            AddColumn("DownloadedDate", "Downloaded", 130);
            grid.CellContentClick += Grid_CellContentClick;

            lblStatus.Dock = DockStyle.Bottom;
            // Docked controls are laid out from the last added to the first. So the tools panel
            // takes the top and the status line the bottom, and the grid, added first, fills what
            // is left; changing this order changes the layout.
            Controls.Add(grid);
            Controls.Add(lblStatus);
            Controls.Add(tools);

            // Progress reports must be enabled or ReportProgress in DownloadWorker_DoWork throws;
            // they are how each finished row reaches the UI thread.
            downloadWorker.WorkerReportsProgress = true;
            downloadWorker.DoWork += DownloadWorker_DoWork;
            downloadWorker.ProgressChanged += DownloadWorker_ProgressChanged;
            downloadWorker.RunWorkerCompleted += (s, e) => DownloadWorker_Completed(e);

            downloads.Download_Type_Display_in_Drowpdown(cmbType);
            // Giving the combo a binding context here lets its data-bound items be created before
            // the tab is shown, so SelectType can find the remembered type among them.
            cmbType.BindingContext = BindingContext;
            SelectType(Last_Action.Download_Type_ID);
            txtFolder.Text = Last_Action.Download_Location;
            // Starts on Pending, which also sets CurrentList and the button counts.
            ShowList(Download_Display_Type.Pending);
        }

        /// <summary>The list the grid shows (Download_Display_Type).</summary>
        public int CurrentList { get; private set; }

        /// <summary>True while a download runs.</summary>
        public bool IsDownloading
        {
            get { return downloadWorker.IsBusy; }
        }

        public string StatusText
        {
            get { return lblStatus.Text; }
        }

        private void AddTool(Control control)
        {
            tools.Controls.Add(control);
        }

        private Button AddButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            AddTool(button);
            return button;
        }

        /// <summary>
        /// The plain label is kept in Tag so SetCount can rebuild the text each time, e.g. "Pending
        /// (3)" becomes "Pending (4)" rather than "Pending (3) (4)". A second button for the same
        /// type would replace the first in listButtons.
        /// </summary>
        private Button AddListButton(int displayType, string text)
        {
            Button button = AddButton(text, (s, e) => ShowList(displayType));
            button.Tag = text;
            listButtons[displayType] = button;
            return button;
        }

        private DataGridViewColumn AddColumn(string name, string header, int width)
        {
            // Columns.Add returns the new column's index, used to set its width; the column is
            // then returned by name so callers can adjust it further.
            grid.Columns[grid.Columns.Add(name, header)].Width = width;
            return grid.Columns[name];
        }

        /// <summary>Fills the grid with one list and refreshes the counts on the list buttons.</summary>
        public void ShowList(int displayType)
        {
            // Any type not matched below, Pending included, loads the pending list.
            List<Download_List> rows;
            if (displayType == Download_Display_Type.Downloaded)
                rows = downloads.Download_List_Display_Downloaded();
            else if (displayType == Download_Display_Type.Error)
                rows = downloads.Download_List_Display_Errors();
            else if (displayType == Download_Display_Type.Archives)
                rows = downloads.Download_List_Display_Archives();
            else if (displayType == Download_Display_Type.Bookmarks)
                rows = downloads.Download_List_Display_Bookmarks();
            else
                rows = downloads.Download_List_Display_Pendings();

            // CurrentList is set before the counts are refreshed, so SetCount bolds the button of
            // the list just shown; the grid is then emptied and refilled row by row.
            CurrentList = displayType;
            grid.Rows.Clear();
            foreach (Download_List row in rows)
            {
                downloads.Download_List_AddRow_In_Grid(grid, row);
            }
            RefreshCounts();
        }

        public void RefreshCounts()
        {
            var counts = downloads.Download_List_Count_Navigation();
            SetCount(Download_Display_Type.Pending, counts.Pending);
            SetCount(Download_Display_Type.Downloaded, counts.Downloaded);
            SetCount(Download_Display_Type.Error, counts.Errors);
            SetCount(Download_Display_Type.Archives, counts.Archives);
            SetCount(Download_Display_Type.Bookmarks, counts.BookMarks);
        }

        private void SetCount(int displayType, int count)
        {
            Button button = listButtons[displayType];
            button.Text = button.Tag + " (" + count + ")";
            // A new font is built on each refresh, so only the current list's button is bold and
            // the rest go back to regular.
            button.Font = new Font(button.Font, displayType == CurrentList ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>The chosen download type's id and text, and the folder.</summary>
        private int TypeID
        {
            // Convert.ToInt32 turns a null SelectedValue, when no type is chosen, into 0.
            get { return Convert.ToInt32(cmbType.SelectedValue); }
        }

        private string TypeText
        {
            get { return cmbType.Text; }
        }

        /// <summary>Chooses the download type by its id (the ids come from the database as Int64).</summary>
        public void SelectType(int typeID)
        {
            // Convert.ToInt32 is used because the items' ID comes as Int64. With no matching id
            // the selection is left as it was; the loop does not stop at a match, so the last
            // matching item wins.
            foreach (DataRowView item in cmbType.Items)
            {
                if (Convert.ToInt32(item["ID"]) == typeID)
                {
                    cmbType.SelectedItem = item;
                }
            }
        }

        private string Folder
        {
            get { return txtFolder.Text.Trim(); }
        }

        private void ChooseFolder(object sender, EventArgs e)
        {
            // Opens at the current folder and writes the choice back only on OK.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = Folder })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Shows the Pending list and remembers the type and folder (Download_Last_Selection_Save);
        /// false, with a message, when no folder is given.
        /// </summary>
        private bool PrepareAdd()
        {
            // Runs before anything is added; without a folder nothing is saved. Otherwise the grid
            // switches to Pending, so the rows appended next land in the list they belong to, and
            // the folder and type are stored as the last selection.
            if (Folder == "")
            {
                MessageBox.Show("Choose the folder to download to.");
                return false;
            }
            if (CurrentList != Download_Display_Type.Pending)
            {
                ShowList(Download_Display_Type.Pending);
            }
            downloads.Download_Last_Selection_Save(Folder, TypeID.ToString(), TypeText);
            return true;
        }

        /// <summary>Adds the URLs of the URL box (one a line) with the chosen type and folder.</summary>
        public void AddURLs()
        {
            // Lines are trimmed and blank ones dropped, e.g. "a", "", " b " gives a and b. With
            // none left, or no folder, nothing happens and the box keeps its text.
            string[] urls = txtURLs.Lines.Select(line => line.Trim()).Where(line => line != "").ToArray();
            if (urls.Length == 0 || !PrepareAdd())
            {
                return;
            }
            // One URL is saved as a single Download_List with the chosen folder and type; several
            // go through the ArrayList overload with the same folder and type.
            if (urls.Length == 1)
            {
                downloads.Download_List_AddRow_In_Grid_And_Save(grid, new Download_List { URL = urls[0], Download_Location = Folder, Download_Type_ID = TypeID, Download_Type_Text = TypeText });
            }
            else
            {
                downloads.Download_List_AddRow_In_Grid_And_Save(grid, new ArrayList(urls), Folder, TypeID, TypeText);
            }
            // The box is cleared only after the rows are saved, so a refused add leaves the typed
            // URLs in place.
            txtURLs.Clear();
            RefreshCounts();
        }

        /// <summary>Fetches the page in the URL box and adds the links it holds, with their titles.</summary>
        public void AddLinksOfPage()
        {
            // Only the first non-blank line is used as the page address.
            string url = txtURLs.Lines.Select(line => line.Trim()).FirstOrDefault(line => line != "");
            if (url == null || !PrepareAdd())
            {
                return;
            }
            string page;
            try
            {
                // The page is fetched on the UI thread; a failure shows its message and adds
                // nothing.
                using (clsDownload_new download = new clsDownload_new())
                {
                    page = download.Download_Default("", url);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return;
            }
            cls_downloader downloader = new cls_downloader();
            // The raw page, the text fetchText draws from it, the folder, the type and the page
            // address all go to GetLink_And_Title. The rows it returns are saved and shown.
            List<Download_List> links = downloader.GetLink_And_Title(page, downloader.fetchText(page), Folder, TypeID, TypeText, url);
            downloads.Download_List_AddRow_In_Grid_And_Save(grid, links);
            lblStatus.Text = links.Count + " links added.";
            RefreshCounts();
        }

        private List<DataGridViewRow> SelectedRows()
        {
            // Sorted by grid index, because SelectedRows follows the order of selection rather
            // than the order of rows in the grid.
            return grid.SelectedRows.Cast<DataGridViewRow>().OrderBy(row => row.Index).ToList();
        }

        /// <summary>The selected row's URL becomes the first line of the URL box, with the chosen type and folder.</summary>
        public void ChangeURL()
        {
            string url = txtURLs.Lines.Select(line => line.Trim()).FirstOrDefault(line => line != "");
            // Needs exactly one selected row and a non-blank first line. The row also takes the
            // chosen type and folder, and the list is reloaded to show the change.
            if (url == null || grid.SelectedRows.Count != 1)
            {
                MessageBox.Show("Select one row and type its new URL in the URL box.");
                return;
            }
            downloads.Download_List_Update_URL(grid.SelectedRows[0].Cells["ID"].Value.ToString(), url, TypeID.ToString(), Folder);
            txtURLs.Clear();
            ShowList(CurrentList);
        }

        /// <summary>The selected rows take the chosen type and folder, and are pending again.</summary>
        public void SetTypeAndFolder()
        {
            foreach (DataGridViewRow row in SelectedRows())
            {
                // Each row is updated separately by its ID; the list is then reloaded rather than
                // patched.
                downloads.Download_List_Update_Download_Type_AndLocation(row.Cells["ID"].Value.ToString(), TypeID.ToString(), Folder);
            }
            ShowList(CurrentList);
        }

        public void Remove()
        {
            // The selected rows are captured before the stored rows are removed, so the same row
            // objects can then be taken out of the grid without a reload.
            List<DataGridViewRow> rows = SelectedRows();
            downloads.Download_List_Remove(downloads.Get_SelectedIDs_From_GridView(grid));
            foreach (DataGridViewRow row in rows)
            {
                grid.Rows.Remove(row);
            }
            RefreshCounts();
        }

        public void Bookmark(bool add)
        {
            // The stored bookmarks change for all selected ids in one call, then each selected
            // row's bookmark image is updated in place.
            ArrayList ids = downloads.Get_SelectedIDs_From_GridView(grid);
            if (add)
                downloads.Download_List_Bookmarks_Add(ids);
            else
                downloads.Download_List_Bookmarks_Remove(ids);
            foreach (DataGridViewRow row in SelectedRows())
            {
                if (add)
                    downloads.Update_InGrid_On_Bookmarks(row);
                else
                    downloads.Update_InGrid_On_Bookmarks_Remove(row);
            }
            RefreshCounts();
        }

        /// <summary>The bookmark image of a row attaches or detaches its bookmark.</summary>
        private void Grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks have row index -1, and only the bookmark image column toggles.
            if (e.RowIndex < 0 || grid.Columns[e.ColumnIndex].Name != "imgBookmarks")
            {
                return;
            }
            DataGridViewRow row = grid.Rows[e.RowIndex];
            string id = row.Cells["ID"].Value.ToString();
            // The cell's Tag records the current state. Convert.ToBoolean of a null Tag is false,
            // so a row whose Tag was never set counts as not bookmarked and gets added.
            if (Convert.ToBoolean(row.Cells["imgBookmarks"].Tag))
            {
                downloads.Download_List_Bookmarks_Remove(id);
                downloads.Update_InGrid_On_Bookmarks_Remove(row);
            }
            else
            {
                downloads.Download_List_Bookmarks_Add(id);
                downloads.Update_InGrid_On_Bookmarks(row);
            }
            RefreshCounts();
        }

        public void Archive(bool add)
        {
            ArrayList ids = downloads.Get_SelectedIDs_From_GridView(grid);
            if (add)
                downloads.Download_List_Archives_Add(ids);
            else
                downloads.Download_List_Archives_Remove(ids);
            // Archiving moves rows between lists, so the current list is reloaded instead of
            // patched.
            ShowList(CurrentList);
        }

        public void MarkAsNotDownloaded()
        {
            // The stored status changes first, then each selected row's status cells are reset in
            // place.
            downloads.Download_List_Update_Status_OnAdded(downloads.Get_SelectedIDs_From_GridView(grid));
            foreach (DataGridViewRow row in SelectedRows())
            {
                downloads.Update_Download_Status_InGrid_On_MarkAsNotDownloaded(row);
            }
            RefreshCounts();
        }

        public void Copy()
        {
            string text = downloads.Get_Selected_URL_Title_From_GridView_ToCopy(grid);
            // Clipboard.SetText throws on an empty string, so an empty selection copies nothing.
            if (text != "")
            {
                Clipboard.SetText(text);
            }
        }

        /// <summary>One row to download: read on the UI thread, saved by the worker.</summary>
        private class DownloadJob
        {
            /// <summary>
            /// Row is kept only to update the grid later on the UI thread. URL, Folder and Type_ID
            /// are copied from its cells beforehand, so the worker never touches the grid. The
            /// worker fills FilePath on success or ErrorMsg on failure, and a null ErrorMsg counts
            /// as success.
            /// </summary>
            public DataGridViewRow Row;
            public string URL;
            public string Folder;
            public int Type_ID;
            public string FilePath;
            public string ErrorMsg;
        }

        /// <summary>
        /// Downloads the selected rows, or every pending row (the Pending list is shown first), off
        /// the UI thread; each row ends Downloaded with its file or Error with the message.
        /// </summary>
        public void Download(bool allPending)
        {
            // A second call while downloading is ignored.
            if (downloadWorker.IsBusy)
            {
                return;
            }
            if (allPending && CurrentList != Download_Display_Type.Pending)
            {
                ShowList(Download_Display_Type.Pending);
            }
            // All pending means every grid row after the switch to Pending; otherwise it means the
            // selected rows, in grid order.
            IEnumerable<DataGridViewRow> rows = allPending ? grid.Rows.Cast<DataGridViewRow>() : SelectedRows();
            // Cell values are copied here on the UI thread, with the URL taken from the URL cell's
            // Tag.
            List<DownloadJob> jobs = rows.Select(row => new DownloadJob
            {
                Row = row,
                URL = row.Cells["URL"].Tag.ToString(),
                Folder = row.Cells["Download_Location"].Value.ToString(),
                Type_ID = Convert.ToInt32(row.Cells["Download_Type_ID"].Value)
            }).ToList();
            if (jobs.Count == 0)
            {
                return;
            }
            lblStatus.Text = "Downloading " + jobs.Count + "...";
            downloadWorker.RunWorkerAsync(jobs);
        }

        private void DownloadWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<DownloadJob> jobs = (List<DownloadJob>)e.Argument;
            // Rows are downloaded one after another. Each gets its own try, so a failing URL
            // records its message and the rest still run.
            for (int i = 0; i < jobs.Count; i++)
            {
                try
                {
                    using (clsDownload_new download = new clsDownload_new())
                    {
                        jobs[i].FilePath = download.Download_Save(jobs[i].URL, jobs[i].Folder, jobs[i].Type_ID);
                    }
                }
                catch (Exception ex)
                {
                    jobs[i].ErrorMsg = ex.Message;
                }
                // Percent done uses integer division, e.g. 3 jobs report 33, 66, then 100. The job
                // goes along so the UI thread can mark its row.
                downloadWorker.ReportProgress((i + 1) * 100 / jobs.Count, jobs[i]);
            }
            e.Result = jobs;
        }

        private void DownloadWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread for each finished job, before the whole batch ends. It marks
            // the row Downloaded with the file path, or Error with the message.
            DownloadJob job = (DownloadJob)e.UserState;
            if (job.ErrorMsg == null)
                downloads.Update_Download_Status_OnDownload(job.Row, job.FilePath);
            else
                downloads.Update_Download_Status_OnError(job.Row, job.ErrorMsg);
            lblStatus.Text = "Downloading... " + e.ProgressPercentage + "%";
        }

        private void DownloadWorker_Completed(RunWorkerCompletedEventArgs e)
        {
            // e.Error is set only when DoWork itself threw, since per-row failures are caught
            // there. Otherwise the result list is tallied, e.g. 5 jobs with 1 error give "4
            // downloaded, 1 with errors.".
            if (e.Error != null)
            {
                lblStatus.Text = e.Error.Message;
            }
            else
            {
                List<DownloadJob> jobs = (List<DownloadJob>)e.Result;
                lblStatus.Text = jobs.Count(job => job.ErrorMsg == null) + " downloaded, " + jobs.Count(job => job.ErrorMsg != null) + " with errors.";
            }
            // Counts are refreshed either way, since rows may have changed lists.
            RefreshCounts();
        }
    }
}
