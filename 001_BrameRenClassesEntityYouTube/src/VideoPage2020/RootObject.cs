/*
 * Root of the object tree, where every child from responseContext to
 * webWatchNextResponseExtensionData is a separate optional property, and both lists stay null
 * rather than empty when never set.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class RootObject
    {
        public ResponseContext responseContext { get; set; }
        public Contents contents { get; set; }
        public CurrentVideoEndpoint currentVideoEndpoint { get; set; }
        public string trackingParams { get; set; }
        public PlayerOverlays playerOverlays { get; set; }
        public List<OnResponseReceivedEndpoint> onResponseReceivedEndpoints { get; set; }
        public List<EngagementPanel> engagementPanels { get; set; }
        public Topbar topbar { get; set; }
        public WebWatchNextResponseExtensionData webWatchNextResponseExtensionData { get; set; }
    }

}
