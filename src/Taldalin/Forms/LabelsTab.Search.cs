using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.Classes.baLayer;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Labels tab's search, document details, file actions, auto-label and label import.
    /// </summary>
    public partial class LabelsTab
    {
        private TabPage searchLatestPage;
        private TabPage searchDetailsPage;
        private readonly cls_Label searchLabels = new cls_Label();
        private readonly Import_Label_bal searchLabelTree = new Import_Label_bal();

        private readonly TreeView searchTree = new TreeView();
        private readonly CheckBox searchLabelsOr = new CheckBox();
        private readonly CheckBox searchBookmarks = new CheckBox();
        private readonly CheckBox searchInComments = new CheckBox();
        private readonly TextBox searchKeywords = new TextBox();
        private readonly CheckBox searchKeywordsOr = new CheckBox();
        private readonly TextBox searchFolders = new TextBox();
        private readonly CheckedListBox searchTypes = new CheckedListBox();
        private readonly DataGridView searchResults = new DataGridView();

        private readonly DataGridView searchLatest = new DataGridView();

        private readonly TextBox searchDetailsPath = new TextBox();
        private readonly DataGridView searchDetailsLabels = new DataGridView();
        private readonly DataGridView searchDetailsBookmark = new DataGridView();
        private readonly DataGridView searchDetailsComments = new DataGridView();

        private readonly TextBox searchFilePath = new TextBox();
        private readonly TextBox searchNewName = new TextBox();
        private readonly TextBox searchMoveTo = new TextBox();

        private readonly Label searchStatus = new Label();

        private void InitializeSearch()
        {
            labelPages.TabPages.Add(SearchPage());
            labelPages.TabPages.Add(searchLatestPage = SearchLatestPage());
            labelPages.TabPages.Add(searchDetailsPage = SearchDetailsPage());
            labelPages.TabPages.Add(SearchFilePage());
            labelPages.TabPages.Add(SearchToolsPage());
            // The Latest grid is re-queried every time its page is selected, as well as on
            // Refresh.
            labelPages.SelectedIndexChanged += (s, e) =>
            {
                if (labelPages.SelectedTab == searchLatestPage)
                {
                    SearchShowLatest();
                }
            };
        }

        private TabPage SearchPage()
        {
            searchTree.CheckBoxes = true;
            searchTree.Dock = DockStyle.Fill;
            // Expansion of the search tree is handed to searchLabelTree, which also fills it on
            // load, Reload and after an import.
            searchTree.BeforeExpand += (s, e) => searchLabelTree.GetLables_BeforeExpand(e, searchTree);
            Button reload = new Button { Text = "Reload labels", Dock = DockStyle.Bottom };
            reload.Click += (s, e) => searchLabelTree.GetLables_inTree(0, searchTree);

            searchLabelsOr.Text = "Any of the labels (OR)";
            searchBookmarks.Text = "Bookmarked";
            searchInComments.Text = "In comments";
            searchKeywordsOr.Text = "Any keyword (OR)";
            searchLabelsOr.AutoSize = searchBookmarks.AutoSize = searchInComments.AutoSize = searchKeywordsOr.AutoSize = true;
            searchKeywords.Width = 160;
            searchFolders.Width = 200;
            // The same type list the auto-label dialog offers.
            searchTypes.Items.AddRange(AutoLabelDialog.FileTypes);
            searchTypes.CheckOnClick = true;
            searchTypes.MultiColumn = true;
            searchTypes.ColumnWidth = 110;
            searchTypes.Width = 340;
            searchTypes.Height = 56;
            Button search = new Button { Text = "Search", AutoSize = true };
            // CheckedItems is copied into a new list, so the search gets the ticks as they were at
            // the click.
            search.Click += (s, e) => SearchDocuments(SearchCheckedLabels(searchTree.Nodes), searchBookmarks.Checked, searchInComments.Checked,
                searchKeywords.Text, searchFolders.Text, new ArrayList(searchTypes.CheckedItems), searchLabelsOr.Checked, searchKeywordsOr.Checked);

            FlowLayoutPanel options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            options.Controls.AddRange(new Control[]
            {
                searchLabelsOr, searchBookmarks, searchInComments,
                SearchCaption("Keywords (a,b):"), searchKeywords, searchKeywordsOr,
                SearchCaption("Folders (a|b):"), searchFolders,
                SearchCaption("Types:"), searchTypes, search
            });
            SearchGrid(searchResults);

            Panel labels = new Panel { Dock = DockStyle.Left, Width = 240 };
            labels.Controls.Add(searchTree);
            labels.Controls.Add(reload);
            Panel found = new Panel { Dock = DockStyle.Fill };
            found.Controls.Add(searchResults);
            // The Top options are added after the Fill grid so they dock first and the grid fills
            // the rest.
            found.Controls.Add(options);
            TabPage page = new TabPage("Search");
            page.Controls.Add(found);
            page.Controls.Add(new Splitter { Dock = DockStyle.Left });
            // Added last, so the label panel docks left first, then the splitter beside it, then
            // found fills the rest.
            page.Controls.Add(labels);
            searchLabelTree.GetLables_inTree(0, searchTree);
            return page;
        }

        private TabPage SearchLatestPage()
        {
            Button refresh = new Button { Text = "Refresh", Dock = DockStyle.Top };
            refresh.Click += (s, e) => SearchShowLatest();
            SearchGrid(searchLatest);
            TabPage page = new TabPage("Latest");
            page.Controls.Add(searchLatest);
            page.Controls.Add(refresh);
            return page;
        }

        private TabPage SearchDetailsPage()
        {
            searchDetailsPath.Width = 500;
            Button show = new Button { Text = "Show", AutoSize = true };
            show.Click += (s, e) => SearchShowDetails(searchDetailsPath.Text);
            FlowLayoutPanel top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            top.Controls.AddRange(new Control[] { SearchCaption("Path:"), searchDetailsPath, show });

            // Three columns of 33.3% each. Row 0 is sized to the captions and row 1 takes the
            // remaining height.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            string[] captions = { "Labels", "Bookmark", "Comments" };
            DataGridView[] grids = { searchDetailsLabels, searchDetailsBookmark, searchDetailsComments };
            for (int i = 0; i < 3; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
                table.Controls.Add(SearchCaption(captions[i]), i, 0);
                SearchGrid(grids[i]);
                table.Controls.Add(grids[i], i, 1);
            }
            TabPage page = new TabPage("Details");
            page.Controls.Add(table);
            page.Controls.Add(top);
            return page;
        }

        private TabPage SearchFilePage()
        {
            searchFilePath.Width = searchNewName.Width = searchMoveTo.Width = 400;
            Button file = new Button { Text = "File...", AutoSize = true };
            file.Click += (s, e) =>
            {
                using (OpenFileDialog open = new OpenFileDialog())
                {
                    if (open.ShowDialog(this) == DialogResult.OK)
                    {
                        searchFilePath.Text = open.FileName;
                    }
                }
            };
            Button folder = new Button { Text = "Folder...", AutoSize = true };
            folder.Click += (s, e) => searchFilePath.Text = SearchBrowseFolder(searchFilePath.Text);
            Button moveToBrowse = new Button { Text = "Folder...", AutoSize = true };
            moveToBrowse.Click += (s, e) => searchMoveTo.Text = SearchBrowseFolder(searchMoveTo.Text);
            Button rename = new Button { Text = "Rename", AutoSize = true };
            rename.Click += (s, e) => SearchFileAction(() => SearchRename(searchFilePath.Text, searchNewName.Text));
            Button move = new Button { Text = "Move", AutoSize = true };
            move.Click += (s, e) => SearchFileAction(() => SearchMove(searchFilePath.Text, searchMoveTo.Text));
            Button delete = new Button { Text = "Delete", AutoSize = true };
            // A completed delete returns "", which clears the path box and skips showing details.
            // A refused delete keeps the path.
            delete.Click += (s, e) => SearchFileAction(() => SearchDelete(searchFilePath.Text) ? "" : searchFilePath.Text);

            // AddRange fills cells row by row, four per row. The blank Labels pad cells so each
            // button stays in its column.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, AutoSize = true };
            table.Controls.AddRange(new Control[]
            {
                SearchCaption("File or folder:"), searchFilePath, file, folder,
                SearchCaption("New name:"), searchNewName, rename, new Label(),
                SearchCaption("Move to folder:"), searchMoveTo, moveToBrowse, move,
                new Label(), new Label { Text = "Deleting also removes its labels, bookmark and comments.", AutoSize = true }, delete, new Label()
            });
            TabPage page = new TabPage("Rename, move, delete");
            page.Controls.Add(table);
            return page;
        }

        private TabPage SearchToolsPage()
        {
            Button autoLabel = new Button { Text = "Auto-label folders...", AutoSize = true };
            autoLabel.Click += (s, e) => SearchAutoLabel();
            Button import = new Button { Text = "Import labels from XML...", AutoSize = true };
            import.Click += (s, e) =>
            {
                using (ImportLabelsDialog dialog = new ImportLabelsDialog())
                {
                    dialog.ShowDialog(this);
                }
                searchLabelTree.GetLables_inTree(0, searchTree);
            };
            searchStatus.AutoSize = true;
            searchStatus.Padding = new Padding(0, 6, 0, 0);
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill };
            panel.Controls.AddRange(new Control[] { autoLabel, import, searchStatus });
            TabPage page = new TabPage("Auto-label, import");
            page.Controls.Add(panel);
            return page;
        }

        private static Label SearchCaption(string text)
        {
            return new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        }

        private void SearchGrid(DataGridView grid)
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.DataBindingComplete += (s, e) => grid.AutoResizeColumns();
            // A double-click on a row with a path shows its details and offers it for the file actions.
            grid.CellDoubleClick += (s, e) =>
            {
                // RowIndex -1 is the header. Only grids whose data has a Path column react.
                if (e.RowIndex >= 0 && grid.Columns.Contains("Path"))
                {
                    searchFilePath.Text = Convert.ToString(grid.Rows[e.RowIndex].Cells["Path"].Value);
                    SearchShowDetails(searchFilePath.Text);
                    // The path is also put in the file-action box, so a rename, move or delete can
                    // follow directly.
                    labelPages.SelectedTab = searchDetailsPage;
                }
            };
        }

        private string SearchBrowseFolder(string current)
        {
            using (FolderBrowserDialog browse = new FolderBrowserDialog())
            {
                return browse.ShowDialog(this) == DialogResult.OK ? browse.SelectedPath : current;
            }
        }

        /// <summary>The ids of the ticked labels, "1,5".</summary>
        private static string SearchCheckedLabels(TreeNodeCollection nodes)
        {
            string ids = "";
            foreach (TreeNode node in nodes)
            {
                // The root "0" and nodes whose Name starts with "Temp" are never returned.
                // Children are searched even when their parent is not ticked.
                if (node.Checked && node.Name != "0" && !node.Name.StartsWith("Temp"))
                {
                    // Each id is prefixed with a comma, and the final TrimStart drops the leading
                    // one. Ticked 1 and grandchild 5 give ",1,5", which becomes "1,5". With
                    // nothing ticked the result is "".
                    ids = ids + "," + node.Name;
                }
                string children = SearchCheckedLabels(node.Nodes);
                if (children != "")
                {
                    ids = ids + "," + children;
                }
            }
            return ids.TrimStart(',');
        }

        /// <summary>
        /// Label_dbl.Document_Search with the ticked file types turned into the stored form of
        /// File_Extention ('doc','pdf'); the rows are shown in the result list.
        /// </summary>
        public DataTable SearchDocuments(string Label_IDs, bool IsBookmarks, bool IsInComments, string strKeyword, string FilterPaths, ArrayList arrFileTypes, bool IsLabel_Condition_OR, bool IsKeyword_Condition_OR)
        {
            string File_Extention = "";
            if (arrFileTypes.Count > 0)
            {
                // Entries are split on commas, empty ones are dropped, and leading '*' and '.' are
                // stripped. Each entry is then quoted with inner quotes doubled, so "*.doc,.pdf"
                // becomes 'doc','pdf'. With no type ticked File_Extention stays "".
                File_Extention = string.Join(",", searchLabels.GetSelected_FileExtention(arrFileTypes)
                    .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(x => "'" + x.Trim().TrimStart('*', '.').Replace("'", "''") + "'"));
            }
            DataSet found = searchLabels.Document_Search(Label_IDs, IsBookmarks, IsInComments, strKeyword, FilterPaths, File_Extention, IsLabel_Condition_OR, IsKeyword_Condition_OR);
            // A result with no tables still gives an empty table, so the grid clears and callers
            // never get null.
            DataTable rows = found.Tables.Count == 0 ? new DataTable() : found.Tables[0];
            searchResults.DataSource = rows;
            return rows;
        }

        /// <summary>The latest labelled, bookmarked or commented documents.</summary>
        public DataTable SearchShowLatest()
        {
            DataTable rows = searchLabels.Label_Documents_Display_Latest().Tables[0];
            searchLatest.DataSource = rows;
            return rows;
        }

        /// <summary>One path's labels (t0), bookmark (t1) and comments (t2).</summary>
        public DataSet SearchShowDetails(string strPath)
        {
            // Only the query gets the trimmed path; the box shows the text as given.
            DataSet details = searchLabels.Get_File_Folder_Details(strPath.Trim());
            searchDetailsPath.Text = strPath;
            // Tables are looked up by name. A missing one gives null, which leaves that grid
            // empty.
            searchDetailsLabels.DataSource = details.Tables["t0"];
            searchDetailsBookmark.DataSource = details.Tables["t1"];
            searchDetailsComments.DataSource = details.Tables["t2"];
            return details;
        }

        /// <summary>Renames a file or folder; its labels, bookmark and comments follow. Returns the new path.</summary>
        public string SearchRename(string strPath, string newName)
        {
            string strNewPath;
            if (Directory.Exists(strPath))
            {
                strNewPath = Path.Combine(Path.GetDirectoryName(strPath), newName.Trim());
                // The disk change comes first, so if Directory.Move throws, the database paths are
                // left alone.
                Directory.Move(strPath, strNewPath);
                searchLabels.Update_path_FromDatabase(strPath, strNewPath);
            }
            else
            {
                strNewPath = searchLabels.RenameFile(strPath, newName.Trim());
                // Files pass "1", the Doc_Type_ID of a file, and folders take the default
                // arguments. Delete passes "2" for folders in the same way.
                searchLabels.Update_path_FromDatabase(strPath, strNewPath, "1", "U");
            }
            return strNewPath;
        }

        /// <summary>Moves a file or folder into a folder; its labels, bookmark and comments follow. Returns the new path.</summary>
        public string SearchMove(string strPath, string strDestinationFolder)
        {
            // The destination plus the item's own name, e.g. C:\a\x.txt moved to D:\b gives
            // D:\b\x.txt.
            string strNewPath = Path.Combine(strDestinationFolder.Trim(), Path.GetFileName(strPath));
            if (Directory.Exists(strPath))
            {
                Directory.Move(strPath, strNewPath);
                searchLabels.Update_path_FromDatabase(strPath, strNewPath);
            }
            else
            {
                // MoveFile gets the folder, not strNewPath. The database path computed above must
                // match where MoveFile puts the file.
                searchLabels.MoveFile(strPath, strDestinationFolder.Trim(), false);
                searchLabels.Update_path_FromDatabase(strPath, strNewPath, "1", "U");
            }
            return strNewPath;
        }

        /// <summary>Deletes a file or folder, after asking, with its labels, bookmark and comments.</summary>
        public bool SearchDelete(string strPath)
        {
            // Anything but Yes returns false and touches nothing, so SearchFileAction keeps the
            // path in the box.
            if (MessageBox.Show("Delete " + strPath + " and its labels, bookmark and comments?", "Taldalin", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return false;
            }
            if (Directory.Exists(strPath))
            {
                // Recursive: the folder's whole contents go too.
                Directory.Delete(strPath, true);
                searchLabels.Update_path_FromDatabase(strPath, "", "2", "D");
            }
            else
            {
                searchLabels.DeleteFile(strPath);
                searchLabels.delete_path_FromDatabase(strPath);
            }
            return true;
        }

        /// <summary>
        /// The action's result becomes the path box text. On an exception the warning is shown and
        /// both boxes keep their text, because the new name is cleared only after success.
        /// </summary>
        private void SearchFileAction(Func<string> action)
        {
            try
            {
                searchFilePath.Text = action();
                searchNewName.Text = "";
                if (searchFilePath.Text != "")
                {
                    SearchShowDetails(searchFilePath.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Taldalin", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>The main window's auto-label: the dialog, then the run in the background.</summary>
        private void SearchAutoLabel()
        {
            BackgroundWorker worker;
            // The worker is built inside the using so it reads the dialog before disposal. Cancel
            // returns without a run.
            using (AutoLabelDialog dialog = new AutoLabelDialog(new ArrayList()))
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                worker = SearchAutoLabelWorker(dialog);
            }
            int steps = 0;
            // Counts ProgressChanged events rather than showing a percentage. BackgroundWorker
            // raises them on the thread that called RunWorkerAsync.
            worker.ProgressChanged += (s, e) => searchStatus.Text = "Labelling... " + (++steps);
            worker.RunWorkerCompleted += (s, e) =>
            {
                // e.Error holds an exception thrown in DoWork. The tree is reloaded whether the
                // run failed or not.
                searchStatus.Text = e.Error == null ? "Auto-label completed." : "Auto-label failed: " + e.Error.Message;
                searchLabelTree.GetLables_inTree(0, searchTree);
            };
            searchStatus.Text = "Labelling...";
            worker.RunWorkerAsync();
        }

        private static BackgroundWorker SearchAutoLabelWorker(AutoLabelDialog dialog)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            // The dialog's values are copied into locals because the dialog is disposed before the
            // worker runs, and DoWork runs off the UI thread.
            ArrayList arrPath = dialog.Folders;
            int ParentID = dialog.ParentID;
            int include_exclude = dialog.Mode;
            string strExtention = dialog.Extensions;
            // A new cls_Label per run, so the background thread does not share searchLabels. The
            // worker is passed in so the run can report progress.
            worker.DoWork += (s, e) => new cls_Label().CreateAttachAdvancedLabels(arrPath, ParentID, strExtention, include_exclude, new ArrayList(), worker);
            return worker;
        }

        /// <summary>Verb Auto_label: labels the chosen folders' trees.</summary>
        public static void RunAutoLabelVerb(ArrayList arrFolders)
        {
            BackgroundWorker worker;
            using (AutoLabelDialog dialog = new AutoLabelDialog(arrFolders))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                worker = SearchAutoLabelWorker(dialog);
            }
            Exception error = null;
            worker.RunWorkerCompleted += (s, e) => error = e.Error;
            worker.RunWorkerAsync();
            // Blocks the caller until the run ends, but pumps messages so the completion posted to
            // this thread can run and set error. The sleep keeps the loop from spinning.
            while (worker.IsBusy)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            MessageBox.Show(error == null ? "Auto-label completed." : "Auto-label failed: " + error.Message, "Taldalin", MessageBoxButtons.OK, error == null ? MessageBoxIcon.Information : MessageBoxIcon.Error);
        }
    }
}
