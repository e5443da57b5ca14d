/*
 * Shows a WebBrowser filling the control and, once its blank page loads, switches that page into
 * design mode so users can edit it.
 */
using System.Windows.Forms;

namespace CalmeTec
{
    public partial class HTML_Controls_Win : UserControl
    {
        public HTML_Controls_Win() {
            InitializeComponent();
            // Loading a blank page gives the control a document and raises DocumentCompleted,
            // which turns on editing.
            HTMLControl_info.Navigate("about:blank");
            
        }

        /// <summary>
        /// Runs after every completed navigation, so design mode is set again on each load.
        /// </summary>
        private void HTMLControl_info_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //This line of code makes the UserControl editable.
            (HTMLControl_info.Document.DomDocument as mshtml.IHTMLDocument2).designMode = "On";
        }
    }
}
