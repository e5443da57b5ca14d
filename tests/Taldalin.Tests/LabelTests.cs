/*
 * Drives LabelsTab and the shell verbs the way a user would. NewTab hosts the tab in a shown form,
 * AddLabel replays the add-then-edit steps, and RunVerbAnswering fills in whichever dialog a verb
 * opens and closes it with OK. Results are checked in the tree text, which LoadLabels sets to
 * "name (x, y)", and by counting rows in Label_Master, Label_Documents and Doc_Comments. Every
 * test except the sorting one starts from TestDatabase.Fresh.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelriNix.Classes.dbLayer;
using MelriNix.ContextMenu;
using MelriNix.Windows.Forms.Components;
using Taldalin.Forms;
using Xunit;
using static Taldalin.Tests.TestDatabase;

namespace Taldalin.Tests
{
    public class LabelTests
    {
        /// <summary>Runs verb with the paths; when its dialog T opens, fill is called on it and it is closed with OK.</summary>
        private static void RunVerbAnswering<T>(Action<T> fill, params string[] args) where T : Form
        {
            // lstSelectedPaths is a static list shared across runs, so it is emptied before each
            // verb.
            Global_val.lstSelectedPaths.Clear();
            // A Windows Forms timer ticks through the message loop that keeps running while the
            // verb's modal dialog is open. The timer stops itself before calling fill, so fill
            // runs only once, and setting DialogResult closes the modal dialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    fill(dialog);
                    dialog.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            Startup.RunVerb(args);
            // Disposing also stops the timer if the verb never opened a T.
            timer.Dispose();
        }

        /// <summary>The tab in a shown window, as the main window holds it.</summary>
        private static LabelsTab NewTab()
        {
            Form form = new Form();
            LabelsTab tab = new LabelsTab { Dock = DockStyle.Fill };
            form.Controls.Add(tab);
            form.Show();
            return tab;
        }

        /// <summary>Brings the page holding control to the front, as a click on its tab does.</summary>
        private static void ShowPage(Control control)
        {
            // Assumes the control sits directly on a panel inside a TabPage. Any other layout
            // makes these casts throw.
            TabPage page = (TabPage)control.Parent.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
        }

        private static TreeNode Node(LabelsTab tab, int Label_ID)
        {
            // Nodes are named by label id. Indexing throws when no node has that id.
            return tab.tvLabels.Nodes.Find(Label_ID.ToString(), true)[0];
        }

        /// <summary>Adds a label under parent the way the tab does: Add, then the edit ends with the name.</summary>
        private static TreeNode AddLabel(LabelsTab tab, TreeNode parent, string name)
        {
            // Labels_Add appends the new node as the last child of the selected node. Ending the
            // edit with a name then stores the label and sets the node's Name to its id.
            tab.tvLabels.SelectedNode = parent;
            tab.Labels_Add(null, EventArgs.Empty);
            TreeNode node = parent.LastNode;
            tab.Labels_AfterLabelEdit(tab.tvLabels, new NodeLabelEditEventArgs(node, name));
            return node;
        }

        private static int Count(string table)
        {
            return Convert.ToInt32(new Label_dbl().GetDataSet("SELECT COUNT(*) FROM " + table).Tables[0].Rows[0][0]);
        }

        [Fact]
        public void Tab_adds_renames_and_deletes_a_label()
        {
            TestDatabase.Fresh();
            LabelsTab tab = NewTab();

            TreeNode node = AddLabel(tab, tab.tvLabels.Nodes[0], "Invoices");
            int id = Convert.ToInt32(node.Name);
            Assert.Equal("Invoices", node.Text);

            tab.LoadLabels();
            tab.tvLabels.SelectedNode = Node(tab, id);
            tab.Labels_Rename(null, EventArgs.Empty);
            // Rename leaves only the name with a trailing space, without the counts that
            // LoadLabels adds.
            Assert.Equal("Invoices ", Node(tab, id).Text);
            tab.Labels_AfterLabelEdit(tab.tvLabels, new NodeLabelEditEventArgs(Node(tab, id), "Bills"));
            tab.LoadLabels();
            Assert.Equal("Bills (0, 0)", Node(tab, id).Text);

            using (Dialogs dialogs = new Dialogs(DialogResult.Yes))
            {
                // Editing the root node is cancelled, so the tree's top cannot be renamed.
                NodeLabelEditEventArgs rootEdit = new NodeLabelEditEventArgs(tab.tvLabels.Nodes[0]);
                new MelriNix.Classes.cls_Label().TreeViewPersonalLabel_BeforeLabelEdit(tab.tvLabels, rootEdit);
                Assert.True(rootEdit.CancelEdit);

                tab.tvLabels.SelectedNode = Node(tab, id);
                tab.Labels_Delete(null, EventArgs.Empty);
            }
            Assert.Empty(tab.tvLabels.Nodes.Find(id.ToString(), true));
            // Deleting the only label leaves Label_Master empty.
            Assert.Equal(0, Count("Label_Master"));
        }

        [Fact]
        public void Tab_moves_and_copies_a_label_with_its_sub_labels()
        {
            TestDatabase.Fresh();
            LabelsTab tab = NewTab();
            TreeNode root = tab.tvLabels.Nodes[0];
            int a = Convert.ToInt32(AddLabel(tab, root, "A").Name);
            AddLabel(tab, Node(tab, a), "A1");
            int b = Convert.ToInt32(AddLabel(tab, root, "B").Name);
            int c = Convert.ToInt32(AddLabel(tab, root, "C").Name);
            tab.LoadLabels();

            tab.tvLabels.SelectedNode = Node(tab, a);
            tab.Labels_Cut(null, EventArgs.Empty);
            tab.tvLabels.SelectedNode = Node(tab, b);
            // Cut and paste moves A under B, and A1 goes with it.
            tab.Labels_Paste(null, EventArgs.Empty);
            Assert.Equal(Node(tab, b), Node(tab, a).Parent);
            Assert.Equal("A1 (0, 0)", Node(tab, a).Nodes[0].Text);

            tab.tvLabels.SelectedNode = Node(tab, a);
            tab.Labels_Copy(null, EventArgs.Empty);
            tab.tvLabels.SelectedNode = Node(tab, c);
            tab.Labels_Paste(null, EventArgs.Empty);
            Assert.Equal("A (0, 0)", Node(tab, c).Nodes[0].Text);
            Assert.Equal("A1 (0, 0)", Node(tab, c).Nodes[0].Nodes[0].Text);
            // The copy adds a new A and A1 under C, so the four labels made above become six.
            Assert.Equal(6, Count("Label_Master"));

            // Pasting a label into its own subtree is refused.
            using (Dialogs dialogs = new Dialogs())
            {
                // The target is A1, which is A's own child, so the paste would put A inside
                // itself.
                tab.tvLabels.SelectedNode = Node(tab, a).Nodes[0];
                tab.Labels_Paste(null, EventArgs.Empty);
                Assert.Contains("A label cannot be pasted into itself.", dialogs.Texts);
            }
            Assert.Equal(6, Count("Label_Master"));
        }

        [Fact]
        public void Label_verb_attaches_the_ticked_labels_and_the_tab_detaches_one()
        {
            TestDatabase.Fresh();
            Label_dbl labels = new Label_dbl();
            int p = labels.Label_Master_Insert("Projects", 0);
            int q = labels.Label_Master_Insert("Taxes", p);
            labels.Label_Master_Insert("Recipes", 0);
            string folder = NewFolder();
            string one = NewFile(folder, "one.txt"), two = NewFile(folder, "two.txt");

            // Ticking the parent ticks its sub-label too (three-state tree).
            RunVerbAnswering<LabelPickerDialog>(dialog =>
            {
                // Ticking Projects ticks Taxes too. Two files under two labels make four
                // attachment rows.
                ThreeStateTreeNode node = (ThreeStateTreeNode)dialog.tvLabels.Nodes.Find(p.ToString(), true)[0];
                node.Checked = true;
                node.Toggle();
            }, "Label", one, two);
            Assert.Equal(4, Count("Label_Documents"));

            LabelsTab tab = NewTab();
            Assert.Equal("Projects (2, 4)", Node(tab, p).Text);
            tab.tvLabels.SelectedNode = Node(tab, q);
            // Selecting Taxes lists its two documents.
            Assert.Equal(2, tab.lvDocuments.Items.Count);
            tab.lvDocuments.Items[0].Selected = true;
            tab.Documents_Detach(null, EventArgs.Empty);
            // After one detach, Taxes holds one document and one row has left Label_Documents.
            Assert.Equal("Taxes (1, 1)", Node(tab, q).Text);
            Assert.Single(tab.lvDocuments.Items);
            Assert.Equal(3, Count("Label_Documents"));
        }

        [Fact]
        public void Tab_lists_bookmarks_and_removes_one()
        {
            TestDatabase.Fresh();
            string folder = NewFolder();
            string file = NewFile(folder, "a.txt");
            using (new Dialogs())
            {
                Global_val.lstSelectedPaths.Clear();
                // The verb bookmarks the file and the folder, giving two list rows.
                Startup.RunVerb(new[] { "Bookmark", file, folder });
            }

            LabelsTab tab = NewTab();
            ShowPage(tab.lvBookmarks);
            Assert.Equal(2, tab.lvBookmarks.Items.Count);
            // The second column holds the path, which picks out the file's bookmark.
            tab.lvBookmarks.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == file).Selected = true;
            tab.Bookmarks_Remove(null, EventArgs.Empty);
            Assert.Single(tab.lvBookmarks.Items);
            Assert.Equal(folder, tab.lvBookmarks.Items[0].SubItems[1].Text);
        }

        [Fact]
        public void Comments_verb_comments_two_paths_and_the_tab_adds_and_deletes()
        {
            TestDatabase.Fresh();
            string folder = NewFolder();
            string file = NewFile(folder, "a.txt");
            // One comment text goes to both paths, giving two rows.
            RunVerbAnswering<CommentDialog>(dialog => dialog.txtComment.Text = "check totals", "Comments", file, folder);
            Assert.Equal(2, Count("Doc_Comments"));

            LabelsTab tab = NewTab();
            ShowPage(tab.lvComments);
            tab.txtCommentPath.Text = folder;
            tab.ShowComments();
            Assert.Equal("check totals", tab.lvComments.Items[0].Text);
            tab.txtComment.Text = "second";
            // The new comment is added to the path in txtCommentPath, so the folder now shows two
            // comments.
            tab.Comments_Add(null, EventArgs.Empty);
            Assert.Equal(2, tab.lvComments.Items.Count);
            tab.lvComments.Items[0].Selected = true;
            tab.Comments_Delete(null, EventArgs.Empty);
            Assert.Single(tab.lvComments.Items);
            // Two rows remain: three were stored and one was deleted.
            Assert.Equal(2, Count("Doc_Comments"));
        }

        [Fact]
        public void Lists_sort_by_the_clicked_column_turning_round_on_a_second_click()
        {
            ListView list = NewTab().lvBookmarks;
            ShowPage(list);
            list.Items.Add(new ListViewItem(new[] { "10", "a" }));
            list.Items.Add(new ListViewItem(new[] { "9", "b" }));

            // The first click puts "9" before "10", so the column is compared as numbers, since an
            // ordinal text sort would put "10" first. The second click reverses the order.
            LabelsTab.List_ColumnClick(list, new ColumnClickEventArgs(0));
            Assert.Equal("9", list.Items[0].Text);
            LabelsTab.List_ColumnClick(list, new ColumnClickEventArgs(0));
            Assert.Equal("10", list.Items[0].Text);
        }

        [Fact]
        public void A_label_name_is_refused_twice_under_one_parent_but_not_under_another()
        {
            TestDatabase.Fresh();
            LabelsTab tab = NewTab();
            TreeNode first = AddLabel(tab, tab.tvLabels.Nodes[0], "Invoices");
            using (Dialogs dialogs = new Dialogs())
            {
                // Same parent and a name that differs only in case, so the label is refused and
                // the count stays at one.
                AddLabel(tab, tab.tvLabels.Nodes[0], "invoices");
                Assert.Contains("Label already exist, please add with another name.", dialogs.Texts);
            }
            Assert.Equal(1, Count("Label_Master"));

            // The same name under another parent is accepted.
            AddLabel(tab, first, "Invoices");
            Assert.Equal(2, Count("Label_Master"));
        }

        [Fact]
        public void Deleting_a_label_removes_its_sub_labels_and_their_attachments()
        {
            TestDatabase.Fresh();
            Label_dbl labels = new Label_dbl();
            int p = labels.Label_Master_Insert("Projects", 0);
            int q = labels.Label_Master_Insert("Taxes", p);
            int q1 = labels.Label_Master_Insert("2024", q);
            int r = labels.Label_Master_Insert("Recipes", 0);
            string file = NewFile(NewFolder(), "a.txt");
            // The file is attached to the deepest label, 2024, and also to Recipes.
            new MelriNix.Classes.cls_Label().Attach_Personal_Label(new System.Collections.ArrayList { file + "|1" }, new System.Collections.ArrayList { q1.ToString(), r.ToString() });

            LabelsTab tab = NewTab();
            tab.tvLabels.SelectedNode = Node(tab, p);
            using (new Dialogs(DialogResult.Yes))
            {
                tab.Labels_Delete(null, EventArgs.Empty);
            }

            // Deleting Projects also removes Taxes and 2024, leaving only Recipes.
            Assert.Equal(1, Count("Label_Master"));
            DataTable left = labels.GetDataSet("SELECT Label_ID FROM Label_Documents").Tables[0];
            // Only the Recipes attachment survives, because the attachment to 2024 went with its
            // label.
            Assert.Equal(r, Convert.ToInt32(((DataRow)Assert.Single(left.Rows))[0]));
        }
    }
}
