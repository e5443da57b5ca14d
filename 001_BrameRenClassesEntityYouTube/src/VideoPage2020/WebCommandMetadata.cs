/*
 * URL, page type and rootVe for NavigationEndpoint's metadata; rootVe is a plain int and reads
 * zero when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }
}
