/*
 * A navigation endpoint with tracking params, URL metadata, and a WatchEndpoint carrying a video
 * ID.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class NavigationEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata commandMetadata { get; set; }
        public WatchEndpoint watchEndpoint { get; set; }
    }
}
