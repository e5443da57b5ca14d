/*
 * Plain data shapes for an autoplay panel that lists compact videos, plus the titles, bylines,
 * counts and thumbnail overlays each listed video carries. CompactAutoplayRenderer holds the panel
 * text and a contents list. Each Content7 entry in that list wraps one CompactVideoRenderer, which
 * groups the per-video parts. Every type has only public get/set auto-properties and no
 * constructors, so unset references and lists stay null and unset int or bool values read as 0 or
 * false. Text comes either as one simpleText string or as a list of runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    /// <summary>
    /// Title8 carries only simpleText, unlike Title9, which also has an accessibility label.
    /// </summary>
    public class Title8
    {
        public string simpleText { get; set; }
    }

    public class Run14
    {
        public string text { get; set; }
    }

    /// <summary>
    /// The toggle description is split into runs, and joining their text gives the full string.
    /// runs is null when unset.
    /// </summary>
    public class ToggleDescription
    {
        public List<Run14> runs { get; set; }
    }

    public class InfoIcon
    {
        public string iconType { get; set; }
    }

    public class Run15
    {
        public string text { get; set; }
    }

    public class InfoText
    {
        public List<Run15> runs { get; set; }
    }

    public class Thumbnail3
    {
        public List<Thumbnail4> thumbnails { get; set; }
    }

    public class AccessibilityData8
    {
        public string label { get; set; }
    }

    public class Accessibility6
    {
        public AccessibilityData8 accessibilityData { get; set; }
    }

    /// <summary>
    /// Display title in simpleText, plus a spoken label at accessibility.accessibilityData.label.
    /// </summary>
    public class Title9
    {
        public Accessibility6 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// rootVe reads 0 when absent.
    /// </summary>
    public class WebCommandMetadata19
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata19
    {
        public WebCommandMetadata19 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint4
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint13
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata19 commandMetadata { get; set; }
        public BrowseEndpoint4 browseEndpoint { get; set; }
    }

    /// <summary>
    /// navigationEndpoint is null for a run without a link.
    /// </summary>
    public class Run16
    {
        public string text { get; set; }
        public NavigationEndpoint13 navigationEndpoint { get; set; }
    }

    public class LongBylineText
    {
        public List<Run16> runs { get; set; }
    }

    public class ViewCountText
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData9
    {
        public string label { get; set; }
    }

    public class Accessibility7
    {
        public AccessibilityData9 accessibilityData { get; set; }
    }

    /// <summary>
    /// Same shape as Title9, with simpleText and an accessibility label, but a separate type.
    /// </summary>
    public class LengthText
    {
        public Accessibility7 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata20
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata20
    {
        public WebCommandMetadata20 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Identifies the target video by videoId. nofollow is false when absent.
    /// </summary>
    public class WatchEndpoint6
    {
        public string videoId { get; set; }
        public bool nofollow { get; set; }
    }

    public class NavigationEndpoint14
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata20 commandMetadata { get; set; }
        public WatchEndpoint6 watchEndpoint { get; set; }
    }

    public class WebCommandMetadata21
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata21
    {
        public WebCommandMetadata21 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint5
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint15
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata21 commandMetadata { get; set; }
        public BrowseEndpoint5 browseEndpoint { get; set; }
    }

    public class Run17
    {
        public string text { get; set; }
        public NavigationEndpoint15 navigationEndpoint { get; set; }
    }

    public class ShortBylineText
    {
        public List<Run17> runs { get; set; }
    }

    /// <summary>
    /// thumbnails is null when unset.
    /// </summary>
    public class ChannelThumbnail
    {
        public List<Thumbnail5> thumbnails { get; set; }
    }

    public class ShortViewCountText
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData10
    {
        public string label { get; set; }
    }

    public class Accessibility8
    {
        public AccessibilityData10 accessibilityData { get; set; }
    }

    public class Text9
    {
        public Accessibility8 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Pairs a Text9 with a style string.
    /// </summary>
    public class ThumbnailOverlayTimeStatusRenderer
    {
        public Text9 text { get; set; }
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

    public class WebCommandMetadata22
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata22
    {
        public WebCommandMetadata22 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Action2 carries addedVideoId and Action3 carries removedVideoId, matching the untoggled and
    /// toggled endpoints that hold them.
    /// </summary>
    public class Action2
    {
        public string addedVideoId { get; set; }
        public string action { get; set; }
    }

    public class PlaylistEditEndpoint
    {
        public string playlistId { get; set; }
        public List<Action2> actions { get; set; }
    }

    /// <summary>
    /// Endpoint for the untoggled state. Its playlist edit lists Action2 entries.
    /// </summary>
    public class UntoggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata22 commandMetadata { get; set; }
        public PlaylistEditEndpoint playlistEditEndpoint { get; set; }
    }

    public class WebCommandMetadata23
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata23
    {
        public WebCommandMetadata23 webCommandMetadata { get; set; }
    }

    public class Action3
    {
        public string action { get; set; }
        public string removedVideoId { get; set; }
    }

    public class PlaylistEditEndpoint2
    {
        public string playlistId { get; set; }
        public List<Action3> actions { get; set; }
    }

    /// <summary>
    /// Endpoint for the toggled state. Its playlist edit lists Action3 entries.
    /// </summary>
    public class ToggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata23 commandMetadata { get; set; }
        public PlaylistEditEndpoint2 playlistEditEndpoint { get; set; }
    }

    public class AccessibilityData11
    {
        public string label { get; set; }
    }

    public class UntoggledAccessibility
    {
        public AccessibilityData11 accessibilityData { get; set; }
    }

    public class AccessibilityData12
    {
        public string label { get; set; }
    }

    public class ToggledAccessibility
    {
        public AccessibilityData12 accessibilityData { get; set; }
    }

    public class Run18
    {
        public string text { get; set; }
    }

    /// <summary>
    /// runs is null rather than empty when unset.
    /// </summary>
    public class Text10
    {
        public List<Run18> runs { get; set; }
    }

    public class ThumbnailOverlayNowPlayingRenderer
    {
        public Text10 text { get; set; }
    }

    public class AccessibilityData13
    {
        public string label { get; set; }
    }

    public class Accessibility9
    {
        public AccessibilityData13 accessibilityData { get; set; }
    }

    /// <summary>
    /// Gathers one video's data. videoId here and navigationEndpoint.watchEndpoint.videoId are
    /// separate strings, and nothing in the class keeps them equal. Two bylines and two view-count
    /// texts sit side by side: longBylineText and shortBylineText are different run types, while
    /// viewCountText and shortViewCountText each hold one simpleText.
    /// </summary>
    public class CompactVideoRenderer
    {
        public string videoId { get; set; }
        public Thumbnail3 thumbnail { get; set; }
        public Title9 title { get; set; }
        public LongBylineText longBylineText { get; set; }
        public ViewCountText viewCountText { get; set; }
        public LengthText lengthText { get; set; }
        public NavigationEndpoint14 navigationEndpoint { get; set; }
        public ShortBylineText shortBylineText { get; set; }
        public ChannelThumbnail channelThumbnail { get; set; }
        public string trackingParams { get; set; }
        public ShortViewCountText shortViewCountText { get; set; }
        /// <summary>
        /// thumbnailOverlays is null when unset, so iterate it only after a null check.
        /// </summary>
        public List<ThumbnailOverlay> thumbnailOverlays { get; set; }
        public Accessibility9 accessibility { get; set; }
    }

    /// <summary>
    /// compactVideoRenderer is null for an entry that carries none.
    /// </summary>
    public class Content7
    {
        public CompactVideoRenderer compactVideoRenderer { get; set; }
    }

    /// <summary>
    /// Reaching the first video means contents[0].compactVideoRenderer. That throws if contents is
    /// null or empty, or if the wrapper is null. With two entries, indexes 0 and 1 are valid and
    /// index 2 throws ArgumentOutOfRangeException.
    /// </summary>
    public class CompactAutoplayRenderer
    {
        public Title8 title { get; set; }
        public ToggleDescription toggleDescription { get; set; }
        public InfoIcon infoIcon { get; set; }
        public InfoText infoText { get; set; }
        public List<Content7> contents { get; set; }
        public string trackingParams { get; set; }

    }
}
