/*
 * Plain data classes with auto-properties only and no behavior, nested so that an Item holds a
 * GridVideoRenderer, which in turn holds thumbnail, title, view-count, navigation and overlay
 * objects, while a Continuation holds a next-page token with its tracking parameters. Nothing here
 * validates, computes or shares state. Values arrive only by setting properties, so a reader must
 * expect null for any object or list that was never set, false for such a bool and 0 for such an
 * int. Numbered twins such as Action and Action2 differ in their fields and cannot stand in for
 * each other.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.ListPage
{
    public class Param
    {
        public string key { get; set; }
        public string value { get; set; }
    }

    public class ServiceTrackingParam
    {
        public string service { get; set; }
        /// <summary>
        /// The @ prefix lets the keyword params serve as the property name; reflection reports the
        /// name as params, without the prefix.
        /// </summary>
        public List<Param> @params { get; set; }
    }

    public class WebResponseContextPreloadData
    {
        public List<string> preloadThumbnailUrls { get; set; }
    }

    public class YtConfigData
    {
        public string csn { get; set; }
        public string visitorData { get; set; }
        /// <summary>
        /// Stays 0 when never set, so an absent value and a real 0 look the same.
        /// </summary>
        public int rootVisualElementType { get; set; }
    }

    public class WebResponseContextExtensionData
    {
        public WebResponseContextPreloadData webResponseContextPreloadData { get; set; }
        public YtConfigData ytConfigData { get; set; }
    }

    public class CommandMetadata
    {
        public WebCommandMetadata webCommandMetadata { get; set; }
    }

    public class WebThumbnailDetailsExtensionData
    {
        /// <summary>
        /// Reads false both when set false and when never set.
        /// </summary>
        public bool isPreloaded { get; set; }
    }

    public class Thumbnail
    {
        /// <summary>
        /// Elements are Thumbnail2, not Thumbnail; the list is null rather than empty when never
        /// set.
        /// </summary>
        public List<Thumbnail2> thumbnails { get; set; }
        public WebThumbnailDetailsExtensionData webThumbnailDetailsExtensionData { get; set; }
    }

    public class AccessibilityData
    {
        public string label { get; set; }
    }

    public class Accessibility
    {
        public AccessibilityData accessibilityData { get; set; }
    }

    public class Title
    {
        public Accessibility accessibility { get; set; }
        /// <summary>
        /// The accessibility label and simpleText are kept side by side; neither is derived from
        /// the other.
        /// </summary>
        public string simpleText { get; set; }
    }

    public class PublishedTimeText
    {
        public string simpleText { get; set; }
    }

    public class ViewCountText
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata2
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        /// <summary>
        /// An int like rootVisualElementType, and likewise 0 when never set.
        /// </summary>
        public int rootVe { get; set; }
    }

    public class CommandMetadata2
    {
        public WebCommandMetadata2 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint
    {
        public string videoId { get; set; }
    }

    public class NavigationEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata2 commandMetadata { get; set; }
        public WatchEndpoint watchEndpoint { get; set; }
    }

    public class ShortViewCountText
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData2
    {
        public string label { get; set; }
    }

    public class Accessibility2
    {
        public AccessibilityData2 accessibilityData { get; set; }
    }

    /// <summary>
    /// Text carries simpleText plus accessibility, while Text2 carries a list of Run parts, so code
    /// reading overlay text must handle both shapes.
    /// </summary>
    public class Text
    {
        public Accessibility2 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class ThumbnailOverlayTimeStatusRenderer
    {
        public Text text { get; set; }
        public string style { get; set; }
    }

    public class UntoggledIcon
    {
        public string iconType { get; set; }
    }

    public class ToggledIcon
    {
        public string iconType { get; set; }
    }

    public class WebCommandMetadata3
    {
        public string url { get; set; }
        /// <summary>
        /// sendPost defaults to false; WebCommandMetadata4 has the same two fields but is a
        /// separate type.
        /// </summary>
        public bool sendPost { get; set; }
    }

    public class CommandMetadata3
    {
        public WebCommandMetadata3 webCommandMetadata { get; set; }
    }

    public class Action
    {
        public string addedVideoId { get; set; }
        public string action { get; set; }
    }

    public class PlaylistEditEndpoint
    {
        public string playlistId { get; set; }
        public List<Action> actions { get; set; }
    }

    /// <summary>
    /// Its edit list holds Action items, which carry addedVideoId, while ToggledServiceEndpoint's
    /// list holds Action2 items, which carry removedVideoId.
    /// </summary>
    public class UntoggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata3 commandMetadata { get; set; }
        public PlaylistEditEndpoint playlistEditEndpoint { get; set; }
    }

    public class WebCommandMetadata4
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata4
    {
        public WebCommandMetadata4 webCommandMetadata { get; set; }
    }

    public class Action2
    {
        public string action { get; set; }
        public string removedVideoId { get; set; }
    }

    public class PlaylistEditEndpoint2
    {
        public string playlistId { get; set; }
        public List<Action2> actions { get; set; }
    }

    public class ToggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata4 commandMetadata { get; set; }
        public PlaylistEditEndpoint2 playlistEditEndpoint { get; set; }
    }

    public class AccessibilityData3
    {
        public string label { get; set; }
    }

    public class UntoggledAccessibility
    {
        public AccessibilityData3 accessibilityData { get; set; }
    }

    public class AccessibilityData4
    {
        public string label { get; set; }
    }

    public class ToggledAccessibility
    {
        public AccessibilityData4 accessibilityData { get; set; }
    }

    public class Run
    {
        public string text { get; set; }
    }

    public class Text2
    {
        public List<Run> runs { get; set; }
    }

    public class ThumbnailOverlayNowPlayingRenderer
    {
        public Text2 text { get; set; }
    }

    /// <summary>
    /// videoId here and navigationEndpoint.watchEndpoint.videoId are separate properties, and
    /// nothing keeps them equal.
    /// </summary>
    public class GridVideoRenderer
    {
        public string videoId { get; set; }
        public Thumbnail thumbnail { get; set; }
        public Title title { get; set; }
        public PublishedTimeText publishedTimeText { get; set; }
        public ViewCountText viewCountText { get; set; }
        public NavigationEndpoint navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
        public ShortViewCountText shortViewCountText { get; set; }
        public List<ThumbnailOverlay> thumbnailOverlays { get; set; }
    }

    public class Item
    {
        public GridVideoRenderer gridVideoRenderer { get; set; }
    }

    public class NextContinuationData
    {
        /// <summary>
        /// An opaque token string that nothing in these classes checks; it reads as null when never
        /// set.
        /// </summary>
        public string continuation { get; set; }
        public string clickTrackingParams { get; set; }
    }
    public class Continuation
    {
        public NextContinuationData nextContinuationData { get; set; }
    }
}
