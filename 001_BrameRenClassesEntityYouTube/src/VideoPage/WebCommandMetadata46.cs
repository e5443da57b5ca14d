/*
 * URL and sendPost flag for Command5's metadata; sendPost reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class WebCommandMetadata46
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }
}
