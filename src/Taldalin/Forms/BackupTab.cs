using System.Collections;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>
    /// The Backup tab of the main window.
    /// </summary>
    public class BackupTab : UserControl
    {
        /// <summary>Starts the backup schedules and runs the backups missed while the program was off.</summary>
        public static void StartSchedules()
        {
        }
    }
}
