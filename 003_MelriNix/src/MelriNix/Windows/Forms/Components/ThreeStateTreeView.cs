using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace MelriNix.Windows.Forms.Components
{
    /// <summary>
    /// This subclass of the System.Windows.Forms.TreeView class allows the use 
    /// of three state checkboxes on TreeNodes when the associated TreeView has 
    /// CheckBoxes displayed.  By setting the ThreeStateTreeView's UseThreeStateCheckBoxes 
    /// property to true (the default) normal checkbox behavior for the TreeView 
    /// and TreeNodes in the tree hierarchy is overridden by the behavior of the ThreeStateTreeNode, 
    /// a base class for the more specific rules.
    /// </summary>
    public class ThreeStateTreeView : TreeView
    {
        public ThreeStateTreeView()
        {
        }

        /// <summary>
        /// Starts true, matching DefaultValue(true), so the designer does not store the default.
        /// </summary>
        private bool mUseThreeStateCheckBoxes = true;

        [
        Category("Three State TreeView"),
        Editor("System.Boolean", typeof(bool)),
        Description("Flag. If true, use three state checkboxes, otherwise, use the default behavior of the TreeView and associated TreeNodes."),
        DefaultValue(true),
        TypeConverter(typeof(bool))
        ]
        public bool UseThreeStateCheckBoxes
        {
            get { return mUseThreeStateCheckBoxes; }
            set
            {
                mUseThreeStateCheckBoxes = value;
            }
        }

        /// <summary>
        /// Only mouse and keyboard checks call Toggle. Checked set in code arrives as Unknown, so
        /// code never triggers Toggle, and nodes that are not ThreeStateTreeNode keep normal
        /// checkboxes.
        /// </summary>
        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);

            if (UseThreeStateCheckBoxes)
            {
                switch (e.Action)
                {
                    case TreeViewAction.Unknown:
                        break;
                    case TreeViewAction.ByKeyboard:
                    case TreeViewAction.ByMouse:
                        if (e.Node is ThreeStateTreeNode)
                        {
                            ThreeStateTreeNode tstn = e.Node as ThreeStateTreeNode;
                            tstn.Toggle();
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
