/*
 * Shows a small form with name, IP address and e-mail boxes, either empty for a new friend (null
 * row) or prefilled from an existing row's ID, Name, IPAddress and Email fields. Saving goes
 * through FriendsTab.SaveFriend, and the dialog closes with OK only when that returns true.
 */
using System.Data;
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>Adds a friend, or changes one (a row of Friends_Master): name, IP address, e-mail.</summary>
    public class FriendDialog : Form
    {
        /// <summary>
        /// Null for a new friend, otherwise the row's ID; SaveFriend uses it to choose between
        /// insert and update.
        /// </summary>
        private readonly string id;
        private readonly TextBox name = new TextBox { Width = 220 };
        private readonly TextBox ipAddress = new TextBox { Width = 220 };
        private readonly TextBox email = new TextBox { Width = 220 };

        public FriendDialog(DataRow friend)
        {
            Text = friend == null ? "Add friend" : "Change friend";
            Width = 380;
            Height = 200;
            TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            panel.Controls.Add(new Label { Text = "Name", AutoSize = true });
            panel.Controls.Add(name);
            panel.Controls.Add(new Label { Text = "IP address", AutoSize = true });
            panel.Controls.Add(ipAddress);
            panel.Controls.Add(new Label { Text = "E-mail", AutoSize = true });
            panel.Controls.Add(email);
            Button ok = new Button { Text = "OK" };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            // The handler reads id when it runs, so it sees the value assigned after it was
            // attached. A refused IP address leaves DialogResult unset and the dialog open.
            ok.Click += (s, e) =>
            {
                if (FriendsTab.SaveFriend(id, name.Text, ipAddress.Text, email.Text))
                {
                    DialogResult = DialogResult.OK;
                }
            };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            Controls.Add(panel);
            AcceptButton = ok;
            CancelButton = cancel;
            if (friend != null)
            {
                id = friend["ID"].ToString();
                name.Text = friend["Name"].ToString();
                ipAddress.Text = friend["IPAddress"].ToString();
                email.Text = friend["Email"].ToString();
            }
        }
    }
}
