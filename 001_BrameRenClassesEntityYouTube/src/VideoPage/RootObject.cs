/*
 * The root of the video page model; nested types are reached through its properties, for example
 * topbar leads to DesktopTopbarRenderer and then to its buttons. Reference and list properties
 * start out null. Code that walks the graph must therefore check each level, or a missing section
 * throws NullReferenceException.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class RootObject
    {
        public ResponseContext responseContext { get; set; }
        public Contents contents { get; set; }
        public CurrentVideoEndpoint currentVideoEndpoint { get; set; }
        public EditContents editContents { get; set; }
        public string trackingParams { get; set; }
        public PlayerOverlays playerOverlays { get; set; }
        public List<OnResponseReceivedEndpoint> onResponseReceivedEndpoints { get; set; }
        public List<EngagementPanel> engagementPanels { get; set; }
        public Topbar topbar { get; set; }
        public WebWatchNextResponseExtensionData webWatchNextResponseExtensionData { get; set; }
    }
}
