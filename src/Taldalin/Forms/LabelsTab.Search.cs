using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Labels tab's search, document details, file actions, auto-label and label import.
    /// </summary>
    public partial class LabelsTab
    {
        private void InitializeSearch()
        {
        }

        /// <summary>Verb Auto_label: labels the chosen folders' trees.</summary>
        public static void RunAutoLabelVerb(ArrayList arrFolders)
        {
        }
    }
}
