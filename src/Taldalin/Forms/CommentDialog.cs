/*
 * Shows a fixed-size, screen-centred dialog whose multiline, vertically scrolling text box fills
 * the window; txtComment is public so the caller can preset or read the text, and the control
 * LabelPickerDialog.OkCancel builds for this form is added below it.
 */
using System.Windows.Forms;

namespace Taldalin.Forms
{
    /// <summary>The Comments verb's dialog: one text box for the comment.</summary>
    public class CommentDialog : Form
    {
        public readonly TextBox txtComment = new TextBox();

        public CommentDialog()
        {
            Text = "Comments";
            Width = 420;
            Height = 240;
            StartPosition = FormStartPosition.CenterScreen;

            txtComment.Multiline = true;
            txtComment.ScrollBars = ScrollBars.Vertical;
            txtComment.Dock = DockStyle.Fill;

            Controls.Add(txtComment);
            Controls.Add(LabelPickerDialog.OkCancel(this));
        }
    }
}
