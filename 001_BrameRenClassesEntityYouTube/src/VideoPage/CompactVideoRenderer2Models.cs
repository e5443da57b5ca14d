/*
 * Plain data shapes for one compact video entry and its parts: titles, bylines, view counts,
 * length, channel thumbnail and the overlays drawn over a thumbnail. Every type has only public
 * get/set auto-properties, with no constructors or logic. An instance is filled by whatever sets
 * or deserializes it. Any reference or list left unset stays null, an int stays 0 and a bool stays
 * false. Text comes either as a single simpleText string or as a list of runs, and most labelled
 * parts reach their label through two wrapper levels. Several types repeat the same shape under
 * different numeric suffixes, yet C# treats them as unrelated types.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Thumbnail6
    {
        public List<Thumbnail7> thumbnails { get; set; }
    }

    public class AccessibilityData14
    {
        public string label { get; set; }
    }

    public class Accessibility10
    {
        public AccessibilityData14 accessibilityData { get; set; }
    }

    /// <summary>
    /// The title appears twice: as display text in simpleText and as a spoken label at
    /// title.accessibility.accessibilityData.label. Reading that chain without null checks throws
    /// NullReferenceException if either wrapper is null.
    /// </summary>
    public class Title10
    {
        public Accessibility10 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// rootVe is an int, so a missing value reads as 0 and can't be told apart from an explicit 0.
    /// </summary>
    public class WebCommandMetadata24
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata24
    {
        public WebCommandMetadata24 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint6
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    /// <summary>
    /// browseId and canonicalBaseUrl sit in separate strings, and nothing in the class keeps them
    /// consistent with each other.
    /// </summary>
    public class NavigationEndpoint16
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata24 commandMetadata { get; set; }
        public BrowseEndpoint6 browseEndpoint { get; set; }
    }

    /// <summary>
    /// One text run. navigationEndpoint is null for a run with no link, so don't dereference it
    /// unchecked when joining run texts.
    /// </summary>
    public class Run19
    {
        public string text { get; set; }
        public NavigationEndpoint16 navigationEndpoint { get; set; }
    }

    /// <summary>
    /// runs is null, not empty, when unset, because the property has no initializer.
    /// </summary>
    public class LongBylineText2
    {
        public List<Run19> runs { get; set; }
    }

    public class ViewCountText2
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData15
    {
        public string label { get; set; }
    }

    public class Accessibility11
    {
        public AccessibilityData15 accessibilityData { get; set; }
    }

    /// <summary>
    /// Same shape as Title10, but a separate type, so a value of one can't be assigned to the
    /// other.
    /// </summary>
    public class LengthText2
    {
        public Accessibility11 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata25
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata25
    {
        public WebCommandMetadata25 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// nofollow reads false when absent.
    /// </summary>
    public class WatchEndpoint7
    {
        public string videoId { get; set; }
        public bool nofollow { get; set; }
    }

    /// <summary>
    /// Unlike NavigationEndpoint16, this endpoint points at a video through watchEndpoint.videoId
    /// rather than at a browse id.
    /// </summary>
    public class NavigationEndpoint17
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata25 commandMetadata { get; set; }
        public WatchEndpoint7 watchEndpoint { get; set; }
    }

    public class WebCommandMetadata26
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata26
    {
        public WebCommandMetadata26 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint7
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint18
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata26 commandMetadata { get; set; }
        public BrowseEndpoint7 browseEndpoint { get; set; }
    }

    public class Run20
    {
        public string text { get; set; }
        public NavigationEndpoint18 navigationEndpoint { get; set; }
    }

    public class ShortBylineText2
    {
        public List<Run20> runs { get; set; }
    }

    public class ChannelThumbnail2
    {
        public List<Thumbnail8> thumbnails { get; set; }
    }

    public class ShortViewCountText2
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData16
    {
        public string label { get; set; }
    }

    public class Accessibility12
    {
        public AccessibilityData16 accessibilityData { get; set; }
    }

    public class Text11
    {
        public Accessibility12 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Pairs a Text11, which has its own accessibility label, with a style string. Both are null
    /// when unset.
    /// </summary>
    public class ThumbnailOverlayTimeStatusRenderer2
    {
        public Text11 text { get; set; }
        public string style { get; set; }
    }

    public class UntoggledIcon2
    {
        public string iconType { get; set; }
    }

    public class ToggledIcon2
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// sendPost reads false when unset.
    /// </summary>
    public class WebCommandMetadata27
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata27
    {
        public WebCommandMetadata27 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Action4 and Action5 differ in their id field. This one carries addedVideoId, and the toggled
    /// side's Action5 carries removedVideoId.
    /// </summary>
    public class Action4
    {
        public string addedVideoId { get; set; }
        public string action { get; set; }
    }

    public class PlaylistEditEndpoint3
    {
        public string playlistId { get; set; }
        public List<Action4> actions { get; set; }
    }

    /// <summary>
    /// Endpoint for the untoggled state. Its playlist edit lists Action4 entries, which use
    /// addedVideoId.
    /// </summary>
    public class UntoggledServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata27 commandMetadata { get; set; }
        public PlaylistEditEndpoint3 playlistEditEndpoint { get; set; }
    }

    public class WebCommandMetadata28
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata28
    {
        public WebCommandMetadata28 webCommandMetadata { get; set; }
    }

    public class Action5
    {
        public string action { get; set; }
        public string removedVideoId { get; set; }
    }

    public class PlaylistEditEndpoint4
    {
        public string playlistId { get; set; }
        public List<Action5> actions { get; set; }
    }

    /// <summary>
    /// Endpoint for the toggled state. Its playlist edit lists Action5 entries, which use
    /// removedVideoId.
    /// </summary>
    public class ToggledServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata28 commandMetadata { get; set; }
        public PlaylistEditEndpoint4 playlistEditEndpoint { get; set; }
    }

    public class AccessibilityData17
    {
        public string label { get; set; }
    }

    public class UntoggledAccessibility2
    {
        public AccessibilityData17 accessibilityData { get; set; }
    }

    public class AccessibilityData18
    {
        public string label { get; set; }
    }

    public class ToggledAccessibility2
    {
        public AccessibilityData18 accessibilityData { get; set; }
    }

    /// <summary>
    /// Holds two parallel sets of icon, tooltip, service endpoint and accessibility label, one for
    /// each state, next to the isToggled flag. The class doesn't choose between them, so code
    /// reading it uses isToggled to pick the matching set. isToggled reads false when absent.
    /// </summary>
    public class ThumbnailOverlayToggleButtonRenderer2
    {
        public bool isToggled { get; set; }
        public UntoggledIcon2 untoggledIcon { get; set; }
        public ToggledIcon2 toggledIcon { get; set; }
        public string untoggledTooltip { get; set; }
        public string toggledTooltip { get; set; }
        public UntoggledServiceEndpoint2 untoggledServiceEndpoint { get; set; }
        public ToggledServiceEndpoint2 toggledServiceEndpoint { get; set; }
        public UntoggledAccessibility2 untoggledAccessibility { get; set; }
        public ToggledAccessibility2 toggledAccessibility { get; set; }
        public string trackingParams { get; set; }
    }

    public class Run21
    {
        public string text { get; set; }
    }

    public class Text12
    {
        public List<Run21> runs { get; set; }
    }

    public class ThumbnailOverlayNowPlayingRenderer2
    {
        public Text12 text { get; set; }
    }

    /// <summary>
    /// All three renderer slots may be null in any mix, so check each one before use.
    /// </summary>
    public class ThumbnailOverlay2
    {
        public ThumbnailOverlayTimeStatusRenderer2 thumbnailOverlayTimeStatusRenderer { get; set; }
        public ThumbnailOverlayToggleButtonRenderer2 thumbnailOverlayToggleButtonRenderer { get; set; }
        public ThumbnailOverlayNowPlayingRenderer2 thumbnailOverlayNowPlayingRenderer { get; set; }
    }

    public class AccessibilityData19
    {
        public string label { get; set; }
    }

    public class Accessibility13
    {
        public AccessibilityData19 accessibilityData { get; set; }
    }

    public class Icon4
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// metadataBadgeRenderer is null when not set.
    /// </summary>
    public class OwnerBadge
    {
        public MetadataBadgeRenderer metadataBadgeRenderer { get; set; }
    }
}
