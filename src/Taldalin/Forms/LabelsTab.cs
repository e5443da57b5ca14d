using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Labels tab of the main window.
    /// </summary>
    public partial class LabelsTab : UserControl
    {
        public LabelsTab()
        {
            InitializeSearch();
        }

        /// <summary>Verb Label: a dialog with the label tree; OK attaches the ticked labels.</summary>
        public static void RunLabelVerb(ArrayList arrPaths)
        {
        }

        /// <summary>Verb Comments: a dialog with a text box; OK attaches the comment.</summary>
        public static void RunCommentsVerb(ArrayList arrPaths)
        {
        }
    }
}
