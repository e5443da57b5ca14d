/*
 * Builds a three-page tab for labels, bookmarks and path comments, and sends every button and tree
 * action to one cls_Label object, which reads and writes the stored data. Each list row keeps a
 * key in its Tag: documents and bookmarks store a packed "path|type" string and comments store
 * their ID. SelectedTags gathers these keys and passes them back to cls_Label. After each change
 * the view it touches is rebuilt with LoadLabels, ShowBookmarks or ShowComments, and a failure is
 * shown in a message box. Cut and Copy only record a node, and Paste acts on it later. The two
 * static verbs run their dialogs without a LabelsTab instance.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.ContextMenu;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Labels tab of the main window: the label tree with the documents of a label, the
    /// bookmarks, and the comments of a path, each on a page of labelPages.
    /// </summary>
    public partial class LabelsTab : UserControl
    {
        /// <summary>
        /// The pages of this tab. It is made before InitializeSearch() runs, so the search part
        /// (LabelsTab.Search.cs) adds its own TabPages to it.
        /// </summary>
        protected readonly TabControl labelPages = new TabControl();

        /// <summary>
        /// Shared by all instance handlers; the static verbs at the end create their own cls_Label
        /// instead.
        /// </summary>
        private readonly cls_Label label = new cls_Label();

        public readonly TreeView tvLabels = new TreeView();
        /// <summary>
        /// Arguments come in pairs of column title and sort type, so this list gets three columns
        /// sorted as text, text and date.
        /// </summary>
        public readonly ListView lvDocuments = NewList("Path", 3, "Type", 3, "Date", 2);
        public readonly ListView lvBookmarks = NewList("ID", 1, "Path", 3, "Type", 3);
        public readonly ListView lvComments = NewList("Comments", 3, "Date", 2);
        public readonly TextBox txtCommentPath = new TextBox();
        public readonly TextBox txtComment = new TextBox();

        // The label node cut or copied, waiting for Paste.
        private TreeNode clipNode;
        /// <summary>
        /// Tells Paste whether to move (true) or copy (false) clipNode; it is meaningless while
        /// clipNode is null.
        /// </summary>
        private bool clipIsCut;

        public LabelsTab()
        {
            labelPages.Dock = DockStyle.Fill;
            Controls.Add(labelPages);

            tvLabels.Dock = DockStyle.Fill;
            tvLabels.HideSelection = false;
            // LoadLabels reassigns SelectedNode to a freshly built node, so this also refills the
            // documents list after every tree reload.
            tvLabels.AfterSelect += (s, e) => ShowDocuments();
            tvLabels.BeforeLabelEdit += (s, e) => label.TreeViewPersonalLabel_BeforeLabelEdit(tvLabels, e);
            tvLabels.AfterLabelEdit += Labels_AfterLabelEdit;
            // With FixedPanel.Panel1 the tree keeps its width when the control is resized, and
            // only the documents side grows.
            SplitContainer split = new SplitContainer { Width = 1000, SplitterDistance = 350, FixedPanel = FixedPanel.Panel1 };
            // The fill control is added before its button row because WinForms docks later-added
            // controls first. The Top row claims its edge and the tree fills what is left. The
            // same order is used on every page.
            split.Panel1.Controls.Add(tvLabels);
            split.Panel1.Controls.Add(Buttons(
                "Add", new EventHandler(Labels_Add),
                "Rename", new EventHandler(Labels_Rename),
                "Delete", new EventHandler(Labels_Delete),
                "Cut", new EventHandler(Labels_Cut),
                "Copy", new EventHandler(Labels_Copy),
                "Paste", new EventHandler(Labels_Paste),
                "Refresh", new EventHandler((s, e) => LoadLabels())));
            split.Panel2.Controls.Add(lvDocuments);
            split.Panel2.Controls.Add(Buttons(
                "Attach files...", new EventHandler(AttachFiles),
                "Attach folder...", new EventHandler(AttachFolder),
                "Detach", new EventHandler(Documents_Detach)));
            AddPage("Labels", split);

            Panel bookmarks = new Panel { Dock = DockStyle.Fill };
            bookmarks.Controls.Add(lvBookmarks);
            bookmarks.Controls.Add(Buttons(
                "Remove", new EventHandler(Bookmarks_Remove),
                "Refresh", new EventHandler((s, e) => ShowBookmarks())));
            AddPage("Bookmarks", bookmarks);

            Panel comments = new Panel { Dock = DockStyle.Fill };
            txtCommentPath.Width = 500;
            txtComment.Width = 500;
            comments.Controls.Add(lvComments);
            FlowLayoutPanel pathRow = Buttons(
                "File...", new EventHandler((s, e) => { ChoosePaths(false, txtCommentPath); ShowComments(); }),
                "Folder...", new EventHandler((s, e) => { ChoosePaths(true, txtCommentPath); ShowComments(); }),
                "Show", new EventHandler((s, e) => ShowComments()));
            pathRow.Controls.Add(txtCommentPath);
            // Index 0 puts the text box ahead of the buttons in the flow, so the path box is the
            // first item on the row.
            pathRow.Controls.SetChildIndex(txtCommentPath, 0);
            comments.Controls.Add(pathRow);
            FlowLayoutPanel addRow = Buttons(
                "Add comment", new EventHandler(Comments_Add),
                "Delete comment", new EventHandler(Comments_Delete));
            // This overrides the Top docking set by Buttons, so the comment input sits under the
            // list while the path row stays on top.
            addRow.Dock = DockStyle.Bottom;
            addRow.Controls.Add(txtComment);
            addRow.Controls.SetChildIndex(txtComment, 0);
            comments.Controls.Add(addRow);
            AddPage("Comments", comments);

            // Bookmarks are reloaded every time their page is chosen, and the page is found by its
            // caption text.
            labelPages.SelectedIndexChanged += (s, e) =>
            {
                if (labelPages.SelectedTab != null && labelPages.SelectedTab.Text == "Bookmarks")
                {
                    ShowBookmarks();
                }
            };

            LoadLabels();
            ShowBookmarks();

            InitializeSearch();
        }

        #region Label tree

        /// <summary>Fills the tree: the root "Labels" is named "0", each label by its Label_ID.</summary>
        public void LoadLabels()
        {
            // The selection is remembered by node Name (a Label_ID) because Clear destroys every
            // node object. An empty selection falls back to "0", the root.
            string strSelected = tvLabels.SelectedNode == null ? "0" : tvLabels.SelectedNode.Name;
            tvLabels.Nodes.Clear();
            TreeNode root = tvLabels.Nodes.Add("0", "Labels");
            try
            {
                // Parent ID 0 means the top level, so the stored labels are loaded under the root.
                // If loading fails, the tree keeps only the root.
                label.GetLables_inTree_DocumentCount(0, root.Nodes);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            tvLabels.ExpandAll();
            // The search covers all levels. If the label no longer exists, for example after
            // Delete, the root is selected instead.
            TreeNode[] found = tvLabels.Nodes.Find(strSelected, true);
            tvLabels.SelectedNode = found.Length > 0 ? found[0] : root;
        }

        public void Labels_Add(object sender, EventArgs e)
        {
            label.TreeViewPersonalLabel_Add(tvLabels);
        }

        public void Labels_Rename(object sender, EventArgs e)
        {
            label.TreeViewPersonalLabel_Edit(tvLabels, e, true);
        }

        public void Labels_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            label.TreeViewPersonalLabel_AfterLabelEdit(tvLabels, e);
        }

        public void Labels_Delete(object sender, EventArgs e)
        {
            label.TreeViewPersonalLabel_Delete(tvLabels, e);
            // The tree is rebuilt from storage after the delete instead of removing the node
            // locally.
            LoadLabels();
        }

        private void Clip(bool IsCut)
        {
            // The root, named "0", is not a stored label and cannot be cut or copied.
            if (tvLabels.SelectedNode == null || tvLabels.SelectedNode.Name == "0")
            {
                MessageBox.Show("Please select a label");
                return;
            }
            clipNode = tvLabels.SelectedNode;
            clipIsCut = IsCut;
        }

        public void Labels_Cut(object sender, EventArgs e)
        {
            Clip(true);
        }

        public void Labels_Copy(object sender, EventArgs e)
        {
            Clip(false);
        }

        /// <summary>Moves (Cut) or copies (Copy) the clipped label with its sub-labels under the selected node.</summary>
        public void Labels_Paste(object sender, EventArgs e)
        {
            if (clipNode == null || tvLabels.SelectedNode == null)
            {
                return;
            }
            // A label cannot go under itself or one of its own sub-labels.
            for (TreeNode node = tvLabels.SelectedNode; node != null; node = node.Parent)
            {
                if (node.Name == clipNode.Name)
                {
                    MessageBox.Show("A label cannot be pasted into itself.");
                    return;
                }
            }
            try
            {
                if (clipIsCut)
                {
                    // Node names are parsed as label IDs. Pasting onto the root passes 0 as the
                    // new parent.
                    label.Label_Master_Update(Convert.ToInt32(clipNode.Name), Convert.ToInt32(tvLabels.SelectedNode.Name));
                    // Cleared only after a move, so a copied label can be pasted again into other
                    // places.
                    clipNode = null;
                }
                else
                {
                    label.Label_Master_Insert_Update_Copy_Paste(Convert.ToInt32(clipNode.Name), Convert.ToInt32(tvLabels.SelectedNode.Name));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Runs even after a failure, so the tree always shows the stored state.
            LoadLabels();
        }

        #endregion

        #region Documents of a label

        public void ShowDocuments()
        {
            lvDocuments.Items.Clear();
            // The root and a node named "New node" have no documents to list, so the list is
            // simply left empty.
            if (tvLabels.SelectedNode == null || tvLabels.SelectedNode.Name == "0" || tvLabels.SelectedNode.Name == "New node")
            {
                return;
            }
            foreach (DataRow r in label.Label_Documents_Display(tvLabels.SelectedNode.Name).Tables[0].Rows)
            {
                // The Tag keeps path and type together in the same packed form that
                // Documents_Detach passes back to cls_Label.
                AddRow(lvDocuments, r["Path"] + "|" + r["Doc_Type_ID"], r["Path"].ToString(), TypeName(r["Doc_Type_ID"]), r["Date1"].ToString());
            }
        }

        /// <summary>Asks for files, then for the labels to attach to them.</summary>
        private void AttachFiles(object sender, EventArgs e)
        {
            AttachLabels(ChoosePaths(false, null));
        }

        private void AttachFolder(object sender, EventArgs e)
        {
            AttachLabels(ChoosePaths(true, null));
        }

        /// <summary>Attaches the labels ticked in the label dialog to the packed paths.</summary>
        public void AttachLabels(ArrayList arrPaths)
        {
            // An empty list means the dialog was cancelled, and nothing is opened or reloaded.
            if (arrPaths.Count > 0)
            {
                RunLabelVerb(arrPaths);
                LoadLabels();
            }
        }

        public void Documents_Detach(object sender, EventArgs e)
        {
            if (tvLabels.SelectedNode == null || lvDocuments.SelectedItems.Count == 0)
            {
                return;
            }
            try
            {
                // Only the selected label is detached, given as a one-item list of label IDs, from
                // every selected document.
                label.Detach_Personal_Label(SelectedTags(lvDocuments), new ArrayList { tvLabels.SelectedNode.Name });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            // Reloading the tree also reselects the label, which refreshes the documents list
            // through AfterSelect.
            LoadLabels();
        }

        #endregion

        #region Bookmarks

        public void ShowBookmarks()
        {
            lvBookmarks.Items.Clear();
            foreach (DataRow r in label.Bookmarks_Display().Tables[0].Rows)
            {
                // Bookmarks use the same packed "path|type" Tag as documents, and Bookmarks_Remove
                // hands it to Detach_Bookmarks.
                AddRow(lvBookmarks, r["Path"] + "|" + r["Doc_Type_ID"], r["ID"].ToString(), r["Path"].ToString(), TypeName(r["Doc_Type_ID"]));
            }
        }

        public void Bookmarks_Remove(object sender, EventArgs e)
        {
            if (lvBookmarks.SelectedItems.Count == 0)
            {
                return;
            }
            try
            {
                label.Detach_Bookmarks(SelectedTags(lvBookmarks));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            ShowBookmarks();
        }

        #endregion

        #region Comments

        /// <summary>Lists the comments of the path in txtCommentPath; each row's Tag is its ID.</summary>
        public void ShowComments()
        {
            lvComments.Items.Clear();
            foreach (DataRow r in label.Commenct_Dispaly(txtCommentPath.Text).Tables[0].Rows)
            {
                AddRow(lvComments, r["ID"].ToString(), r["Comments"].ToString(), r["Date1"].ToString());
            }
        }

        public void Comments_Add(object sender, EventArgs e)
        {
            string strPath = txtCommentPath.Text.Trim();
            // A type of 0 is treated as "not a file or folder", and the comment is refused before
            // anything is stored.
            int iType = Global_val.FileType_Get(strPath);
            if (iType == 0)
            {
                MessageBox.Show("Please choose a file or folder");
                return;
            }
            try
            {
                // The single path is packed as "path|type" in a one-item list, the same shape
                // RunCommentsVerb receives.
                label.Attach_Personal_Comments(new ArrayList { strPath + "|" + iType }, txtComment.Text);
                // The input box is cleared only when the attach succeeded, so failed text is not
                // lost.
                txtComment.Text = "";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            ShowComments();
        }

        public void Comments_Delete(object sender, EventArgs e)
        {
            try
            {
                // Comments are deleted one ID per call. An exception stops the loop, so later
                // selected comments stay.
                foreach (string strID in SelectedTags(lvComments))
                {
                    label.Detach_Personal_Comments(strID);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            ShowComments();
        }

        #endregion

        #region Lists and buttons

        /// <summary>A list view whose columns are given as title, sort type (1 number, 2 date, 3 text).</summary>
        private static ListView NewList(params object[] columns)
        {
            ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
            // The array must hold an even number of items, in pairs of string title and int sort
            // type.
            for (int i = 0; i < columns.Length; i += 2)
            {
                string title = (string)columns[i];
                // The sort type is stored in the column Tag and cast back to int by
                // List_ColumnClick.
                list.Columns.Add(title, title == "Path" || title == "Comments" ? 350 : 150).Tag = columns[i + 1];
            }
            list.ColumnClick += List_ColumnClick;
            return list;
        }

        /// <summary>Sorts a list by the clicked column, turning the order (kept in the list's Tag) round on each click.</summary>
        public static void List_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView list = (ListView)sender;
            // The list Tag holds the last order used. When it is null (never sorted), the first
            // click gives Ascending and later clicks alternate. The order is shared by all
            // columns, so clicking a new column still flips it.
            SortOrder order = Equals(list.Tag, SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            list.Tag = order;
            // The column's sort type chooses how cls_sort_comm_listview compares the cells.
            list.ListViewItemSorter = new cls_sort_comm_listview(order, e.Column, (int)list.Columns[e.Column].Tag);
            list.Sort();
        }

        private static void AddRow(ListView list, string tag, params string[] texts)
        {
            list.Items.Add(new ListViewItem(texts) { Tag = tag });
        }

        private static ArrayList SelectedTags(ListView list)
        {
            ArrayList arr = new ArrayList();
            foreach (ListViewItem item in list.SelectedItems)
            {
                arr.Add(item.Tag);
            }
            return arr;
        }

        private static string TypeName(object Doc_Type_ID)
        {
            // Only 1 and 2 are named; every other value, including 0, is shown as "E-mail".
            switch (Convert.ToInt32(Doc_Type_ID))
            {
                case 1: return "File";
                case 2: return "Folder";
                default: return "E-mail";
            }
        }

        private static FlowLayoutPanel Buttons(params object[] textsAndHandlers)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // Items come in pairs of button text and EventHandler, and a wrong type in either
            // place throws an InvalidCastException.
            for (int i = 0; i < textsAndHandlers.Length; i += 2)
            {
                Button button = new Button { Text = (string)textsAndHandlers[i], AutoSize = true };
                button.Click += (EventHandler)textsAndHandlers[i + 1];
                panel.Controls.Add(button);
            }
            return panel;
        }

        private void AddPage(string title, Control content)
        {
            TabPage page = new TabPage(title);
            // The content is forced to fill the page whatever Dock it had before.
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            labelPages.TabPages.Add(page);
        }

        /// <summary>
        /// Asks for files or a folder; the packed paths ("path|1" files, "path|2" folder) are
        /// returned, and the first path is put into box when one is given.
        /// </summary>
        private static ArrayList ChoosePaths(bool IsFolder, TextBox box)
        {
            ArrayList arr = new ArrayList();
            if (IsFolder)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // The suffix 2 marks a folder, matching TypeName and the packed Tag
                        // format.
                        arr.Add(dialog.SelectedPath + "|2");
                    }
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        foreach (string strFile in dialog.FileNames)
                        {
                            // Each selected file gets the suffix 1, so one dialog can return
                            // several entries.
                            arr.Add(strFile + "|1");
                        }
                    }
                }
            }
            // When the dialog is cancelled the box keeps its old text. Only the first entry is
            // shown even if several files were picked.
            if (box != null && arr.Count > 0)
            {
                // The packed entry passes through Functions.Get_path_OR_EntryID before it reaches
                // the box, and ShowComments then reads the box text.
                box.Text = Functions.Get_path_OR_EntryID((string)arr[0]);
            }
            return arr;
        }

        #endregion

        /// <summary>Verb Label: a dialog with the label tree; OK attaches the ticked labels.</summary>
        public static void RunLabelVerb(ArrayList arrPaths)
        {
            // This verb does not refresh any tree. AttachLabels reloads afterwards, and other
            // callers must refresh their own views.
            using (LabelPickerDialog dialog = new LabelPickerDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // Every path in arrPaths gets every ticked label. A failure is reported,
                        // and nothing is retried.
                        new cls_Label().Attach_Personal_Label(arrPaths, dialog.TickedLabelIDs());
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>Verb Comments: a dialog with a text box; OK attaches the comment.</summary>
        public static void RunCommentsVerb(ArrayList arrPaths)
        {
            using (CommentDialog dialog = new CommentDialog())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The same comment text is attached to every packed path given.
                        new cls_Label().Attach_Personal_Comments(arrPaths, dialog.txtComment.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
    }
}
