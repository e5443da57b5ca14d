using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using MelriNix.Classes;
using MelriNix.Windows.Forms.Components;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Label verb's dialog: the label tree with three-state checkboxes; each node is named by
    /// its Label_ID.
    /// </summary>
    public class LabelPickerDialog : Form
    {
        /// <summary>
        /// Public so callers can reach the tree; TickedLabelIDs reads the ticks from it.
        /// </summary>
        public readonly ThreeStateTreeView tvLabels = new ThreeStateTreeView();

        public LabelPickerDialog()
        {
            Text = "Label";
            Width = 360;
            Height = 480;
            StartPosition = FormStartPosition.CenterScreen;

            tvLabels.CheckBoxes = true;
            tvLabels.Dock = DockStyle.Fill;
            using (cls_Label label = new cls_Label())
            {
                FillLabels(label, 0, tvLabels.Nodes);
            }
            tvLabels.ExpandAll();

            Controls.Add(tvLabels);
            // The buttons are added after the Fill tree. WinForms docks the last-added control
            // first, so the bottom strip takes its place before the tree fills what is left.
            Controls.Add(OkCancel(this));
        }

        private static void FillLabels(cls_Label label, int ParentID, TreeNodeCollection nodes)
        {
            // Depth-first, with one Label_Master_Display query per node. The top level is ParentID
            // 0, and each row's Label_ID becomes the parent for the next level.
            foreach (DataRow r in label.Label_Master_Display(ParentID).Tables[0].Rows)
            {
                // The Name holds the Label_ID, which TickedLabelIDs returns, rather than the shown
                // text.
                ThreeStateTreeNode node = new ThreeStateTreeNode(r["Label_Name"].ToString().Trim()) { Name = r["Label_ID"].ToString() };
                nodes.Add(node);
                FillLabels(label, Convert.ToInt32(r["Label_ID"]), node.Nodes);
            }
        }

        /// <summary>The Label_IDs of the ticked nodes.</summary>
        public ArrayList TickedLabelIDs()
        {
            ArrayList arr = new ArrayList();
            AddTicked(tvLabels.Nodes, arr);
            return arr;
        }

        /// <summary>
        /// Walks every level whether or not a parent is ticked, so a ticked parent and its ticked
        /// children are all returned, parents first.
        /// </summary>
        private static void AddTicked(TreeNodeCollection nodes, ArrayList arr)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    arr.Add(node.Name);
                }
                AddTicked(node.Nodes, arr);
            }
        }

        /// <summary>An OK and a Cancel button at the bottom of a dialog.</summary>
        internal static FlowLayoutPanel OkCancel(Form dialog)
        {
            // The panel flows right to left, so Cancel, added first, sits at the right edge with
            // OK to its left.
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Enter presses OK and Esc presses Cancel. The buttons' DialogResult closes the dialog
            // with that result.
            dialog.AcceptButton = ok;
            dialog.CancelButton = cancel;
            return buttons;
        }
    }
}
