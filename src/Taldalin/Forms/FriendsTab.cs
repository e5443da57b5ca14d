using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Friends tab of the main window.
    /// </summary>
    public class FriendsTab : UserControl
    {
        /// <summary>Starts listening for tags and files sent by friends.</summary>
        public static void StartListener()
        {
        }
    }
}
