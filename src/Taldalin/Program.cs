using System;
using System.Windows.Forms;
using MelriNix.Classes.ContextMenu;

namespace Taldalin
{
    static class Program
    {
        /// <summary>
        /// Without arguments the main window opens; with a verb and paths, as the file manager's
        /// context menu calls it, the verb's job runs on those paths.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Startup.Prepare();
            if (Taldalin_Single_ins.CheckForOtherApp("Taldalin"))
            {
                return;
            }
            if (args.Length > 0)
            {
                Startup.RunVerb(args);
                return;
            }
            Startup.StartServices();
            Application.Run(new MainForm());
        }
    }
}
