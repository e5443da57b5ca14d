/*
 * Metadata for NavigationEndpoint2. Its rootVe is nullable, so when it is never set it stays null
 * rather than zero.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata2
    {
        public bool ignoreNavigation { get; set; }
        public string url { get; set; }
        public int? rootVe { get; set; }
    }
}
