using System;

namespace BrameRen.Classes
{
    /// <summary>
    /// Fetches a page as text through WebClient_Quatelix; a reply outside 2xx comes back as the
    /// WebException that WebClient raises.
    /// </summary>
    public class clsDownload_new : IDisposable
    {
        private readonly WebClient_Quatelix client = new WebClient_Quatelix();

        public string Download_Default(string strPath, string strURL)
        {
            return client.GetDownloadString(strURL);
        }

        public void Dispose()
        {
            client.Dispose();
        }
    }

    /// <summary>
    /// Base class of the downloaders; it holds nothing of its own.
    /// </summary>
    public class CommanClass
    {
    }

    public static class clsChrector
    {
        /// <summary>
        /// The replacement character that a UTF-8 decode leaves for bytes it cannot read.
        /// </summary>
        public static string srtsp = "\uFFFD";
    }

    /// <summary>
    /// Colours of the menus (HTML colour strings), read by Menu_Render_Color_Professional.
    /// </summary>
    public static class Application_Color
    {
        public static string SelectedApplication_Color_Dark_Text = "#1B2631";
        public static string SelectedApplication_Color_Light = "#EAF2F8";
        public static string SelectedApplication_Color_Dark = "#AED6F1";
    }
}
