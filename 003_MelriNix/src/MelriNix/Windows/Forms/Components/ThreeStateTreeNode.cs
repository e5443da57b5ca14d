using System.Windows.Forms;
using MelriNix.Windows.Forms.Components.Enumerations;

namespace MelriNix.Windows.Forms.Components
{
    /// <summary>
    /// A tree node with a three-state checkbox: a toggle sets every child to the node's state, and
    /// each parent becomes Checked, Unchecked or Indeterminate from its children.
    /// </summary>
    public class ThreeStateTreeNode : TreeNode
    {
        public ThreeStateTreeNode(string text) : base(text)
        {
        }

        public CheckBoxState State { get; private set; } = CheckBoxState.Unchecked;

        /// <summary>Follows the node's checkbox after a click or key press.</summary>
        public void Toggle()
        {
            SetState(Checked ? CheckBoxState.Checked : CheckBoxState.Unchecked);
            foreach (TreeNode child in Nodes)
            {
                SetDown(child, State);
            }
            for (ThreeStateTreeNode parent = Parent as ThreeStateTreeNode; parent != null; parent = parent.Parent as ThreeStateTreeNode)
            {
                CheckBoxState state = 0;
                foreach (TreeNode child in parent.Nodes)
                {
                    ThreeStateTreeNode node = child as ThreeStateTreeNode;
                    state |= node == null ? (child.Checked ? CheckBoxState.Checked : CheckBoxState.Unchecked) : node.State;
                }
                parent.SetState(state);
            }
        }

        private static void SetDown(TreeNode node, CheckBoxState state)
        {
            ThreeStateTreeNode threeState = node as ThreeStateTreeNode;
            if (threeState != null)
            {
                threeState.SetState(state);
            }
            else
            {
                node.Checked = state == CheckBoxState.Checked;
            }
            foreach (TreeNode child in node.Nodes)
            {
                SetDown(child, state);
            }
        }

        private void SetState(CheckBoxState state)
        {
            State = state;
            // Checked mirrors the state; an indeterminate node shows as unchecked, greyed.
            if (Checked != (state == CheckBoxState.Checked))
            {
                Checked = state == CheckBoxState.Checked;
            }
            ForeColor = state == CheckBoxState.Indeterminate ? System.Drawing.SystemColors.GrayText : System.Drawing.SystemColors.WindowText;
        }
    }
}
