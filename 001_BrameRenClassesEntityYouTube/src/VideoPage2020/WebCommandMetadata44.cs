/*
 * A url with a sendPost flag that reads false when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata44
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }
}
