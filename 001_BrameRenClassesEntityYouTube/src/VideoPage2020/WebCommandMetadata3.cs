/*
 * URL and an int rootVe for NavigationEndpoint3's metadata; rootVe reads zero unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata3
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }
}
