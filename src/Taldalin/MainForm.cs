/*
 * Builds the main window, with five tabs and a File, Tools and Help menu. The Labels and Downloads
 * tab instances are kept in properties, and the Tools and Help items call into Downloads.
 */
using System;
using System.Windows.Forms;
using Taldalin.Forms;
using Taldalin.Shell_Classes;

namespace Taldalin
{
    /// <summary>
    /// The main window: a menu and one tab per part of the program.
    /// </summary>
    public class MainForm : Form
    {
        private readonly MenuStrip menuStrip = new MenuStrip();
        private readonly TabControl tabs = new TabControl();

        public MainForm()
        {
            Text = "Taldalin";
            Width = 1100;
            Height = 720;

            // Downloads is assigned before the menu handlers exist. The handlers read the property
            // at click time.
            Downloads = new DownloadsTab();
            // The Labels property is assigned inside the call, so it holds the instance that is
            // placed on the tab.
            AddTab("Labels", Labels = new LabelsTab());
            AddTab("Downloads", Downloads);
            AddTab("Sync", new SyncTab());
            AddTab("Backup", new BackupTab());
            AddTab("Friends", new FriendsTab());
            tabs.Dock = DockStyle.Fill;
            Controls.Add(tabs);

            // The menu is drawn by this custom renderer.
            menuStrip.Renderer = new Menu_Render_Color_Professional();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            ToolStripMenuItem tools = new ToolStripMenuItem("&Tools");
            tools.DropDownItems.Add("&Google API settings...", null, (s, e) => Downloads.ShowGoogleSettings());
            ToolStripMenuItem help = new ToolStripMenuItem("&Help");
            help.DropDownItems.Add("Check for &updates", null, (s, e) => Downloads.CheckForUpdates());
            menuStrip.Items.AddRange(new ToolStripItem[] { file, tools, help });
            // Registers the strip as the form's main menu, so it responds to the Alt key.
            MainMenuStrip = menuStrip;
            // Added after the tabs, the top-docked strip is laid out first and the Fill-docked
            // tabs take the rest. Changing the order of the Add calls changes this layout.
            Controls.Add(menuStrip);
        }

        public LabelsTab Labels { get; private set; }
        public DownloadsTab Downloads { get; private set; }

        /// <summary>
        /// Places a control in a new tab page, filling it. Tabs appear in the order they are added.
        /// </summary>
        private void AddTab(string title, Control content)
        {
            TabPage page = new TabPage(title);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }
    }
}
