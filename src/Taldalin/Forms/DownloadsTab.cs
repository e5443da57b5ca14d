using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Downloads tab of the main window.
    /// </summary>
    public class DownloadsTab : UserControl
    {
        public void ShowGoogleSettings()
        {
        }

        public void CheckForUpdates()
        {
        }
    }
}
