/*
 * A url string and a sendPost flag that defaults to false.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata45
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }
}
