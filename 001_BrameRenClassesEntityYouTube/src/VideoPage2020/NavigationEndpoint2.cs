/*
 * The menu item's navigation, with tracking params and metadata plus a modal endpoint and a URL
 * endpoint; either of these may be null.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class NavigationEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata2 commandMetadata { get; set; }
        public ModalEndpoint modalEndpoint { get; set; }
        public UrlEndpoint urlEndpoint { get; set; }
    }
}
