using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Sync tab of the main window.
    /// </summary>
    public class SyncTab : UserControl
    {
        /// <summary>Verb Extract_synced_tags: takes in the tags synced into the chosen folders.</summary>
        public static void RunExtractSyncedTagsVerb(ArrayList arrFolders)
        {
        }
    }
}
