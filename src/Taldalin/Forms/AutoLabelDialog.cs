/*
 * Builds a three-column dialog: an editable folder list seeded from the caller, a label tree
 * filled by Import_Label_bal, and a file-type filter. The caller reads Folders, ParentID, Mode and
 * Extensions after ShowDialog returns. ParentID is only set when Start is clicked, so it is
 * meaningful only on an OK result.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.Classes.baLayer;

namespace Taldalin.Forms
{
    /// <summary>
    /// The choices of an auto-label run: the folders, the label they go under, and which files
    /// are attached (all, only the ticked file types, or all but them).
    /// </summary>
    public class AutoLabelDialog : Form
    {
        /// <summary>The columns of File_Extension_list.xml.</summary>
        public static readonly string[] FileTypes = { "Image", "Video", "Audio", "Spreadsheet", "Presentation", "Documents", "Webpage" };

        private readonly ListBox folderList = new ListBox();
        private readonly TreeView labelTree = new TreeView();
        private readonly RadioButton modeAll = new RadioButton();
        private readonly RadioButton modeOnly = new RadioButton();
        private readonly RadioButton modeExcept = new RadioButton();
        private readonly CheckedListBox typeList = new CheckedListBox();
        private readonly Import_Label_bal labels = new Import_Label_bal();
        /// <summary>
        /// Copied from the selected node when Start is clicked. It stays 0 if the dialog is
        /// cancelled.
        /// </summary>
        private int parentID;

        public AutoLabelDialog(ArrayList arrFolders)
        {
            Text = "Auto-label folders";
            Width = 620;
            Height = 460;
            StartPosition = FormStartPosition.CenterParent;

            // Each item of arrFolders is cast to string, so any other item type throws
            // InvalidCastException here.
            foreach (string folder in arrFolders)
            {
                folderList.Items.Add(folder);
            }
            Button add = new Button { Text = "Add folder...", AutoSize = true };
            add.Click += (s, e) =>
            {
                using (FolderBrowserDialog browse = new FolderBrowserDialog())
                {
                    if (browse.ShowDialog(this) == DialogResult.OK)
                    {
                        folderList.Items.Add(browse.SelectedPath);
                    }
                }
            };
            Button remove = new Button { Text = "Remove", AutoSize = true };
            remove.Click += (s, e) => folderList.Items.Remove(folderList.SelectedItem);

            labels.GetLables_inTree(0, labelTree);
            // Expects GetLables_inTree to have added at least one top node; Nodes[0] throws on an
            // empty tree.
            labelTree.SelectedNode = labelTree.Nodes[0];
            labelTree.HideSelection = false;
            // Child labels are loaded only when a node is first expanded, not all at construction.
            labelTree.BeforeExpand += (s, e) => labels.GetLables_BeforeExpand(e, labelTree);

            // The three radio buttons end up in the same modes panel, so Windows Forms makes them
            // exclusive. modeAll starts checked, so Mode is 0 until the user changes it.
            modeAll.AutoSize = modeOnly.AutoSize = modeExcept.AutoSize = true;
            modeAll.Text = "All files";
            modeAll.Checked = true;
            modeOnly.Text = "Only these types";
            modeExcept.Text = "All but these types";
            typeList.Items.AddRange(FileTypes);
            typeList.CheckOnClick = true;

            FlowLayoutPanel folderButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            folderButtons.Controls.AddRange(new Control[] { add, remove });
            folderList.Dock = DockStyle.Fill;
            GroupBox folders = new GroupBox { Text = "Folders", Dock = DockStyle.Fill };
            // The Fill control is added before the Bottom one. WinForms docks the later-added
            // control first, so the buttons take the bottom strip and the list fills the rest. The
            // same order is used for the files group and the form itself.
            folders.Controls.Add(folderList);
            folders.Controls.Add(folderButtons);

            labelTree.Dock = DockStyle.Fill;
            GroupBox under = new GroupBox { Text = "Under label", Dock = DockStyle.Fill };
            under.Controls.Add(labelTree);

            FlowLayoutPanel modes = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, FlowDirection = FlowDirection.TopDown };
            modes.Controls.AddRange(new Control[] { modeAll, modeOnly, modeExcept });
            typeList.Dock = DockStyle.Fill;
            GroupBox files = new GroupBox { Text = "Files", Dock = DockStyle.Fill };
            files.Controls.Add(typeList);
            files.Controls.Add(modes);

            // Three equal percent columns split the width evenly as the form resizes.
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1 };
            for (int i = 0; i < 3; i++)
            {
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            }
            table.Controls.Add(folders, 0, 0);
            table.Controls.Add(under, 1, 0);
            table.Controls.Add(files, 2, 0);

            Button ok = new Button { Text = "Start", DialogResult = DialogResult.OK };
            // This handler runs before the DialogResult closes the form. The node's Name is read
            // as the label's integer ID; no selection gives 0, the top level.
            ok.Click += (s, e) => parentID = labelTree.SelectedNode == null ? 0 : Convert.ToInt32(labelTree.SelectedNode.Name);
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            // RightToLeft flow puts Cancel at the far right with Start to its left.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(table);
            Controls.Add(buttons);
        }

        public ArrayList Folders
        {
            // Returns a new copy of the items, including folders added or removed in the dialog,
            // so changes to it do not touch the list box.
            get { return new ArrayList(folderList.Items); }
        }

        /// <summary>The label chosen when Start was pressed, 0 for the top level.</summary>
        public int ParentID
        {
            get { return parentID; }
        }

        /// <summary>0 all files, 1 only the ticked types, 2 all but them.</summary>
        public int Mode
        {
            // Only is tested first, then Except; anything else, including All, gives 0.
            get { return modeOnly.Checked ? 1 : modeExcept.Checked ? 2 : 0; }
        }

        /// <summary>The ticked types' patterns, as File_Extension_list.xml gives them; "" when none is ticked.</summary>
        public string Extensions
        {
            // Ignores Mode, so ticked types are returned even when All files is chosen; the caller
            // decides whether to use them. The checked names are passed in the order they appear
            // in the list.
            get { return typeList.CheckedItems.Count == 0 ? "" : new cls_Label().GetSelected_FileExtention(new ArrayList(typeList.CheckedItems)); }
        }
    }
}
