/*
 * Collects a message and a port number for sending to the named friend. The caller shows the
 * dialog modally and, once it returns OK, reads MessageText and Port.
 */
using System.Windows.Forms;
using MelriNix.Classes;

namespace Taldalin.Forms
{
    /// <summary>The message and the friend's port for Send to friend.</summary>
    public class SendToFriendDialog : Form
    {
        private readonly TextBox message = new TextBox { Width = 300, Height = 80, Multiline = true };
        /// <summary>
        /// Setting Value outside Minimum..Maximum throws, so Functions.GetPort must lie between 1
        /// and 65535 when the dialog is built.
        /// </summary>
        private readonly NumericUpDown port = new NumericUpDown { Minimum = 1, Maximum = 65535, Value = Functions.GetPort };

        public SendToFriendDialog(string friendName)
        {
            Text = "Send to " + friendName;
            Width = 360;
            Height = 230;
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.Add(new Label { Text = "Message", AutoSize = true });
            panel.Controls.Add(message);
            panel.Controls.Add(new Label { Text = "Friend's port", AutoSize = true });
            panel.Controls.Add(port);
            // A DialogResult on a button closes the modal dialog with that result, so the dialog
            // needs no click handlers.
            Button ok = new Button { Text = "Send", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            panel.Controls.Add(ok);
            panel.Controls.Add(cancel);
            Controls.Add(panel);
            // Enter presses Send and Esc presses Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string MessageText
        {
            get { return message.Text; }
        }

        public int Port
        {
            // The control shows no decimal places by default and its range fits in an int, so the
            // cast keeps the shown number unchanged.
            get { return (int)port.Value; }
        }
    }
}
