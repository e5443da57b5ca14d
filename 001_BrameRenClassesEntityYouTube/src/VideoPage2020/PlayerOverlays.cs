/*
 * Plain data classes with auto-properties and no methods, nested to mirror one large response
 * document. A Contents root leads through TwoColumnWatchNextResults to related-video entries,
 * continuation tokens and an autoplay queue. PlayerOverlays leads to end-screen suggestions, and
 * further groups describe engagement panels, the top bar logo, the search box, buttons and menu
 * headers. Property names keep the lowercase keys of the source data, so a serializer that matches
 * names to keys can fill them without attributes. Absent keys leave reference properties null and
 * int or bool properties 0 or false, so reading code must null-check every hop.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    /// <summary>
    /// Request target for the playlist edit reached through
    /// ToggledServiceEndpoint2.commandMetadata. sendPost is a plain bool, so a missing key and an
    /// explicit false both read as false.
    /// </summary>
    public class WebCommandMetadata32
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata32
    {
        public WebCommandMetadata32 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// One edit step inside PlaylistEditEndpoint4.actions. Both fields are free strings; nothing
    /// here limits the values of action or ties removedVideoId to a video in the same list.
    /// </summary>
    public class Action8
    {
        public string action { get; set; }
        public string removedVideoId { get; set; }
    }

    /// <summary>
    /// Pairs a playlistId with the ordered list of Action8 steps. actions is null, not empty, when
    /// the key is missing, so iterate only after a null check.
    /// </summary>
    public class PlaylistEditEndpoint4
    {
        public string playlistId { get; set; }
        public List<Action8> actions { get; set; }
    }

    /// <summary>
    /// The endpoint carried by the toggled half of ThumbnailOverlayToggleButtonRenderer2.
    /// clickTrackingParams, commandMetadata and playlistEditEndpoint are filled independently, and
    /// any of them may be null.
    /// </summary>
    public class ToggledServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata32 commandMetadata { get; set; }
        public PlaylistEditEndpoint4 playlistEditEndpoint { get; set; }
    }

    /// <summary>
    /// AccessibilityData19 and AccessibilityData20 have the same single label field but are
    /// separate types, so the untoggled and toggled labels can't be swapped without copying the
    /// string.
    /// </summary>
    public class AccessibilityData19
    {
        public string label { get; set; }
    }

    public class UntoggledAccessibility2
    {
        public AccessibilityData19 accessibilityData { get; set; }
    }

    public class AccessibilityData20
    {
        public string label { get; set; }
    }

    public class ToggledAccessibility2
    {
        public AccessibilityData20 accessibilityData { get; set; }
    }

    /// <summary>
    /// Holds both states of a thumbnail toggle side by side: icon, tooltip, endpoint and
    /// accessibility label for untoggled and toggled. isToggled only records the current state; no
    /// code here uses it to pick one half, so a caller must read the matching set itself.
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

    /// <summary>
    /// Run24, Run25, Run27 and the other RunNN classes share one shape, a single text string, but
    /// each belongs to exactly one parent type.
    /// </summary>
    public class Run24
    {
        public string text { get; set; }
    }

    public class Text13
    {
        public List<Run24> runs { get; set; }
    }

    public class ThumbnailOverlayNowPlayingRenderer2
    {
        public Text13 text { get; set; }
    }

    /// <summary>
    /// One overlay slot on a related-video thumbnail. Each of the three renderer properties is set
    /// independently, so a slot may carry one, several or none of them; check each for null.
    /// </summary>
    public class ThumbnailOverlay2
    {
        public ThumbnailOverlayTimeStatusRenderer2 thumbnailOverlayTimeStatusRenderer { get; set; }
        public ThumbnailOverlayToggleButtonRenderer2 thumbnailOverlayToggleButtonRenderer { get; set; }
        public ThumbnailOverlayNowPlayingRenderer2 thumbnailOverlayNowPlayingRenderer { get; set; }
    }

    public class AccessibilityData21
    {
        public string label { get; set; }
    }

    public class Accessibility15
    {
        public AccessibilityData21 accessibilityData { get; set; }
    }

    /// <summary>
    /// width and height are ints that read 0 when the key is absent, so a 0 here can't be told
    /// apart from a missing size.
    /// </summary>
    public class Thumbnail10
    {
        public string url { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }

    /// <summary>
    /// thumbnails is an ordered list of Thumbnail10 sizes; nothing in these classes sorts it or
    /// picks an entry. logAsMovingThumbnail defaults to false when absent.
    /// </summary>
    public class MovingThumbnailDetails2
    {
        public List<Thumbnail10> thumbnails { get; set; }
        public bool logAsMovingThumbnail { get; set; }
    }
    /// <summary>
    /// Wraps the moving-thumbnail details with two bool switches; both read false both when the
    /// source sets them false and when it omits them.
    /// </summary>
    public class MovingThumbnailRenderer2
    {
        public MovingThumbnailDetails2 movingThumbnailDetails { get; set; }
        public bool enableHoveredLogging { get; set; }
        public bool enableOverlay { get; set; }
    }

    public class RichThumbnail2
    {
        public MovingThumbnailRenderer2 movingThumbnailRenderer { get; set; }
    }

    public class MetadataBadgeRenderer5
    {
        public string style { get; set; }
        public string label { get; set; }
        public string trackingParams { get; set; }
    }

    public class Badge3
    {
        public MetadataBadgeRenderer5 metadataBadgeRenderer { get; set; }
    }

    /// <summary>
    /// One related-video entry, reached by
    /// contents.twoColumnWatchNextResults.secondaryResults.secondaryResults.results[i].compactVideoRenderer.
    /// It carries two byline forms, two view-count forms, overlays, badges and a menu side by side;
    /// the lists ownerBadges, thumbnailOverlays and badges are null when absent rather than empty.
    /// </summary>
    public class CompactVideoRenderer2
    {
        public string videoId { get; set; }
        public Thumbnail7 thumbnail { get; set; }
        public Title10 title { get; set; }
        public LongBylineText2 longBylineText { get; set; }
        public ViewCountText2 viewCountText { get; set; }
        public LengthText2 lengthText { get; set; }
        public NavigationEndpoint16 navigationEndpoint { get; set; }
        public ShortBylineText2 shortBylineText { get; set; }
        public ChannelThumbnail2 channelThumbnail { get; set; }
        public List<OwnerBadge2> ownerBadges { get; set; }
        public string trackingParams { get; set; }
        public ShortViewCountText2 shortViewCountText { get; set; }
        public Menu2 menu { get; set; }
        public List<ThumbnailOverlay2> thumbnailOverlays { get; set; }
        public Accessibility15 accessibility { get; set; }
        public RichThumbnail2 richThumbnail { get; set; }
        public List<Badge3> badges { get; set; }
    }

    /// <summary>
    /// One item of the related list. compactAutoplayRenderer and compactVideoRenderer sit side by
    /// side, and an item may fill either, both or neither, so readers must test each before use.
    /// </summary>
    public class Result
    {
        public CompactAutoplayRenderer compactAutoplayRenderer { get; set; }
        public CompactVideoRenderer2 compactVideoRenderer { get; set; }
    }

    public class Run25
    {
        public string text { get; set; }
    }

    public class Label2
    {
        public List<Run25> runs { get; set; }
    }

    /// <summary>
    /// continuation is the token stored for fetching further related items; it and label are null
    /// when the source gives none.
    /// </summary>
    public class NextContinuationData2
    {
        public string continuation { get; set; }
        public string clickTrackingParams { get; set; }
        public Label2 label { get; set; }
    }


    /// <summary>
    /// The continuations list holds these wrappers, so the token path is
    /// continuations[i].nextContinuationData.continuation.
    /// </summary>
    public class Continuation2
    {
        public NextContinuationData2 nextContinuationData { get; set; }
    }

    /// <summary>
    /// Inner level of the related-results branch: results, continuations and trackingParams. Both
    /// lists may be null independently.
    /// </summary>
    public class SecondaryResults2
    {
        public List<Result> results { get; set; }
        public List<Continuation2> continuations { get; set; }
        public string trackingParams { get; set; }
    }

    /// <summary>
    /// Outer wrapper whose only property has the same name as the inner level, which is why the
    /// path repeats secondaryResults twice.
    /// </summary>
    public class SecondaryResults
    {
        public SecondaryResults2 secondaryResults { get; set; }
    }

    /// <summary>
    /// rootVe is an int defaulting to 0 when missing. WebCommandMetadata33, 34, 35, 36, 38 and 39
    /// have the same three fields but stay distinct types.
    /// </summary>
    public class WebCommandMetadata33
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata33
    {
        public WebCommandMetadata33 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Both values are ints that read 0 when missing; no code here checks their range.
    /// </summary>
    public class PrefetchHintConfig2
    {
        public int prefetchPriority { get; set; }
        public int countdownUiRelativeSecondsPrefetchCondition { get; set; }
    }

    public class WatchEndpointSupportedPrefetchConfig2
    {
        public PrefetchHintConfig2 prefetchHintConfig { get; set; }
    }

    public class WatchEndpoint7
    {
        public string videoId { get; set; }
        public string @params { get; set; }
        public string playerParams { get; set; }
        public WatchEndpointSupportedPrefetchConfig2 watchEndpointSupportedPrefetchConfig { get; set; }
    }

    /// <summary>
    /// One queued video inside an autoplay Set: tracking string, command metadata and the
    /// WatchEndpoint7 with the target videoId.
    /// </summary>
    public class AutoplayVideo
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata33 commandMetadata { get; set; }
        public WatchEndpoint7 watchEndpoint { get; set; }
    }

    /// <summary>
    /// A class named Set holding a mode string and one AutoplayVideo; Autoplay2.sets keeps them in
    /// source order.
    /// </summary>
    public class Set
    {
        public string mode { get; set; }
        public AutoplayVideo autoplayVideo { get; set; }
    }

    public class WebAutoplayRendererData
    {
        public int autoplayCount { get; set; }
    }

    /// <summary>
    /// countDownSecs and webAutoplayRendererData.autoplayCount are ints that read 0 when missing,
    /// so a 0 countdown may mean the key was absent.
    /// </summary>
    public class Autoplay2
    {
        public List<Set> sets { get; set; }
        public int countDownSecs { get; set; }
        public WebAutoplayRendererData webAutoplayRendererData { get; set; }
    }

    /// <summary>
    /// Outer wrapper whose single property repeats its name, giving the path
    /// autoplay.autoplay.sets.
    /// </summary>
    public class Autoplay
    {
        public Autoplay2 autoplay { get; set; }
    }

    /// <summary>
    /// Joins the three watch-next branches: results, the related list and the autoplay queue. Any
    /// branch may be null when its key is absent.
    /// </summary>
    public class TwoColumnWatchNextResults
    {
        public Results results { get; set; }
        public SecondaryResults secondaryResults { get; set; }
        public Autoplay autoplay { get; set; }
    }

    /// <summary>
    /// Root of the watch-next part of the data; everything from TwoColumnWatchNextResults down
    /// hangs off this single property.
    /// </summary>
    public class Contents
    {
        public TwoColumnWatchNextResults twoColumnWatchNextResults { get; set; }
    }

    public class WebCommandMetadata34
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata34
    {
        public WebCommandMetadata34 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint8
    {
        public string videoId { get; set; }
    }

    /// <summary>
    /// Endpoint pointing at a video by id alone; WatchEndpoint8 holds only videoId, unlike
    /// WatchEndpoint7 with its params and prefetch data.
    /// </summary>
    public class CurrentVideoEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata34 commandMetadata { get; set; }
        public WatchEndpoint8 watchEndpoint { get; set; }
    }

    /// <summary>
    /// Thumbnail12 is one sized image and Thumbnail11 the list of them, so here the higher number
    /// is the element and the lower number the container.
    /// </summary>
    public class Thumbnail12
    {
        public string url { get; set; }
        public int width { get; set; }
        public int height { get; set; }
    }

    public class Thumbnail11
    {
        public List<Thumbnail12> thumbnails { get; set; }
    }

    public class AccessibilityData22
    {
        public string label { get; set; }
    }

    public class Accessibility16
    {
        public AccessibilityData22 accessibilityData { get; set; }
    }

    /// <summary>
    /// Title11 keeps the visible text in simpleText and a separate accessibility label two levels
    /// down, at accessibility.accessibilityData.label.
    /// </summary>
    public class Title11
    {
        public Accessibility16 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata35
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata35
    {
        public WebCommandMetadata35 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint8
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint18
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata35 commandMetadata { get; set; }
        public BrowseEndpoint8 browseEndpoint { get; set; }
    }

    /// <summary>
    /// Run26 adds a navigationEndpoint to the text, so each byline piece can carry its own browse
    /// link; it is null for pieces without one.
    /// </summary>
    public class Run26
    {
        public string text { get; set; }
        public NavigationEndpoint18 navigationEndpoint { get; set; }
    }

    public class ShortBylineText3
    {
        public List<Run26> runs { get; set; }
    }

    public class LengthText3
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata36
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata36
    {
        public WebCommandMetadata36 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint9
    {
        public string videoId { get; set; }
    }

    public class NavigationEndpoint19
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata36 commandMetadata { get; set; }
        public WatchEndpoint9 watchEndpoint { get; set; }
    }

    public class ShortViewCountText3
    {
        public string simpleText { get; set; }
    }

    public class PublishedTimeText
    {
        public string simpleText { get; set; }
    }

    public class AccessibilityData23
    {
        public string label { get; set; }
    }

    public class Accessibility17
    {
        public AccessibilityData23 accessibilityData { get; set; }
    }

    public class Text14
    {
        public Accessibility17 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Time overlay for end-screen items: the visible text with its own accessibility label plus a
    /// style string.
    /// </summary>
    public class ThumbnailOverlayTimeStatusRenderer3
    {
        public Text14 text { get; set; }
        public string style { get; set; }
    }

    public class Run27
    {
        public string text { get; set; }
    }

    public class Text15
    {
        public List<Run27> runs { get; set; }
    }

    public class ThumbnailOverlayNowPlayingRenderer3
    {
        public Text15 text { get; set; }
    }

    public class ThumbnailOverlay3
    {
        public ThumbnailOverlayTimeStatusRenderer3 thumbnailOverlayTimeStatusRenderer { get; set; }
        public ThumbnailOverlayNowPlayingRenderer3 thumbnailOverlayNowPlayingRenderer { get; set; }
    }

    /// <summary>
    /// One end-screen suggestion. lengthText holds the displayed length and lengthInSeconds the
    /// length as an int; both are stored as given, nothing here derives one from the other, and
    /// lengthInSeconds reads 0 when missing.
    /// </summary>
    public class EndScreenVideoRenderer
    {
        public string videoId { get; set; }
        public Thumbnail11 thumbnail { get; set; }
        public Title11 title { get; set; }
        public ShortBylineText3 shortBylineText { get; set; }
        public LengthText3 lengthText { get; set; }
        public int lengthInSeconds { get; set; }
        public NavigationEndpoint19 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
        public ShortViewCountText3 shortViewCountText { get; set; }
        public PublishedTimeText publishedTimeText { get; set; }
        public List<ThumbnailOverlay3> thumbnailOverlays { get; set; }
    }

    public class Result2
    {
        public EndScreenVideoRenderer endScreenVideoRenderer { get; set; }
    }

    public class Run28
    {
        public string text { get; set; }
    }

    public class Title12
    {
        public List<Run28> runs { get; set; }
    }

    /// <summary>
    /// End-screen list with its title; results is null, not empty, when the key is absent.
    /// </summary>
    public class WatchNextEndScreenRenderer
    {
        public List<Result2> results { get; set; }
        public Title12 title { get; set; }
        public string trackingParams { get; set; }
    }

    public class EndScreen
    {
        public WatchNextEndScreenRenderer watchNextEndScreenRenderer { get; set; }
    }

    public class PlayerOverlayRenderer
    {
        public EndScreen endScreen { get; set; }
    }

    /// <summary>
    /// Root of the overlay branch, read as
    /// playerOverlays.playerOverlayRenderer.endScreen.watchNextEndScreenRenderer.results[i].endScreenVideoRenderer.
    /// </summary>
    public class PlayerOverlays
    {
        public PlayerOverlayRenderer playerOverlayRenderer { get; set; }
    }

    public class WebCommandMetadata37
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata37
    {
        public WebCommandMetadata37 webCommandMetadata { get; set; }
    }

    public class SignalAction
    {
        public string signal { get; set; }
    }

    public class Action9
    {
        public SignalAction signalAction { get; set; }
    }

    /// <summary>
    /// Pairs a top-level signal string with a list of Action9 wrappers, each holding its own
    /// SignalAction; the two signal levels are separate fields and aren't kept in step.
    /// </summary>
    public class SignalServiceEndpoint5
    {
        public string signal { get; set; }
        public List<Action9> actions { get; set; }
    }

    /// <summary>
    /// Endpoint with command metadata and a signal service endpoint; any of the three may be null.
    /// </summary>
    public class OnResponseReceivedEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata37 commandMetadata { get; set; }
        public SignalServiceEndpoint5 signalServiceEndpoint { get; set; }
    }
    /// <summary>
    /// Holds only the bool hack, which reads false both when the key is absent and when it is
    /// false.
    /// </summary>
    public class AdsEngagementPanelContentRenderer
    {
        public bool hack { get; set; }
    }

    public class Content8
    {
        public AdsEngagementPanelContentRenderer adsEngagementPanelContentRenderer { get; set; }
    }

    /// <summary>
    /// One engagement panel: identifier, target, visibility string and content. visibility is kept
    /// as a free string with no checked set of values.
    /// </summary>
    public class EngagementPanelSectionListRenderer
    {
        public string panelIdentifier { get; set; }
        public Content8 content { get; set; }
        public string targetId { get; set; }
        public string visibility { get; set; }
    }

    public class EngagementPanel
    {
        public EngagementPanelSectionListRenderer engagementPanelSectionListRenderer { get; set; }
    }

    public class IconImage
    {
        public string iconType { get; set; }
    }

    public class Run29
    {
        public string text { get; set; }
    }

    public class TooltipText
    {
        public List<Run29> runs { get; set; }
    }

    public class WebCommandMetadata38
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata38
    {
        public WebCommandMetadata38 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint9
    {
        public string browseId { get; set; }
    }

    /// <summary>
    /// The top bar logo's browse target; BrowseEndpoint9 carries only browseId, unlike
    /// BrowseEndpoint8, which also has canonicalBaseUrl.
    /// </summary>
    public class Endpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata38 commandMetadata { get; set; }
        public BrowseEndpoint9 browseEndpoint { get; set; }
    }

    /// <summary>
    /// Top bar logo: icon type, tooltip runs, browse endpoint and tracking string. Logo wraps it
    /// under topbarLogoRenderer.
    /// </summary>
    public class TopbarLogoRenderer
    {
        public IconImage iconImage { get; set; }
        public TooltipText tooltipText { get; set; }
        public Endpoint endpoint { get; set; }
        public string trackingParams { get; set; }
    }

    public class Logo
    {
        public TopbarLogoRenderer topbarLogoRenderer { get; set; }
    }

    public class Icon8
    {
        public string iconType { get; set; }
    }

    public class Run30
    {
        public string text { get; set; }
    }

    public class PlaceholderText
    {
        public List<Run30> runs { get; set; }
    }

    /// <summary>
    /// Settings of the search box, with two strings and two bools; the bools read false when their
    /// keys are missing.
    /// </summary>
    public class WebSearchboxConfig
    {
        public string requestLanguage { get; set; }
        public string requestDomain { get; set; }
        public bool hasOnscreenKeyboard { get; set; }
        public bool focusSearchbox { get; set; }
    }

    public class Config
    {
        public WebSearchboxConfig webSearchboxConfig { get; set; }
    }

    public class WebCommandMetadata39
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata39
    {
        public WebCommandMetadata39 webCommandMetadata { get; set; }
    }

    public class SearchEndpoint2
    {
        public string query { get; set; }
    }

    /// <summary>
    /// The name searchEndpoint appears on two levels: FusionSearchboxRenderer.searchEndpoint is
    /// this class, and its own searchEndpoint property is SearchEndpoint2, which holds the query
    /// string.
    /// </summary>
    public class SearchEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata39 commandMetadata { get; set; }
        public SearchEndpoint2 searchEndpoint { get; set; }
    }

    /// <summary>
    /// Search box description: icon, placeholder runs, config, tracking string and the endpoint run
    /// on search.
    /// </summary>
    public class FusionSearchboxRenderer
    {
        public Icon8 icon { get; set; }
        public PlaceholderText placeholderText { get; set; }
        public Config config { get; set; }
        public string trackingParams { get; set; }
        public SearchEndpoint searchEndpoint { get; set; }
    }

    public class Searchbox
    {
        public FusionSearchboxRenderer fusionSearchboxRenderer { get; set; }
    }

    public class Icon9
    {
        public string iconType { get; set; }
    }

    public class WebCommandMetadata40
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata40
    {
        public WebCommandMetadata40 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata41
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata41
    {
        public WebCommandMetadata41 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Holds only the bool hack, with false meaning either false or absent.
    /// </summary>
    public class UploadEndpoint
    {
        public bool hack { get; set; }
    }

    public class NextEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata41 commandMetadata { get; set; }
        public UploadEndpoint uploadEndpoint { get; set; }
    }

    /// <summary>
    /// hack is bool? here, unlike the plain bool elsewhere, so null marks a missing key and only an
    /// explicit value gives true or false.
    /// </summary>
    public class SignInEndpoint5
    {
        public NextEndpoint4 nextEndpoint { get; set; }
        public bool? hack { get; set; }
        public string idamTag { get; set; }
    }

    /// <summary>
    /// Button endpoint that chains to the sign-in step: signInEndpoint.nextEndpoint.uploadEndpoint.
    /// </summary>
    public class NavigationEndpoint20
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata40 commandMetadata { get; set; }
        public SignInEndpoint5 signInEndpoint { get; set; }
    }

    public class Accessibility18
    {
        public string label { get; set; }
    }

    public class AccessibilityData25
    {
        public string label { get; set; }
    }

    public class AccessibilityData24
    {
        public AccessibilityData25 accessibilityData { get; set; }
    }

    public class Text16
    {
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Holds two accessibility shapes: accessibility reads label directly, while accessibilityData
    /// nests one level deeper at accessibilityData.accessibilityData.label. isDisabled reads false
    /// when absent.
    /// </summary>
    public class ButtonRenderer7
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Icon9 icon { get; set; }
        public NavigationEndpoint20 navigationEndpoint { get; set; }
        public Accessibility18 accessibility { get; set; }
        public string tooltip { get; set; }
        public string trackingParams { get; set; }
        public AccessibilityData24 accessibilityData { get; set; }
        public Text16 text { get; set; }
        public string targetId { get; set; }
    }

    public class Icon10
    {
        public string iconType { get; set; }
    }

    public class Icon11
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// deemphasize is bool?, so a run without the key gives null rather than false.
    /// </summary>
    public class Run31
    {
        public string text { get; set; }
        public bool? deemphasize { get; set; }
    }

    public class Title13
    {
        public List<Run31> runs { get; set; }
    }

    public class WebCommandMetadata42
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata42
    {
        public WebCommandMetadata42 webCommandMetadata { get; set; }
    }


    public class UrlEndpoint2
    {
        public string url { get; set; }
        public string target { get; set; }
    }

    public class SignalNavigationEndpoint
    {
        public string signal { get; set; }
    }

    /// <summary>
    /// urlEndpoint and signalNavigationEndpoint are separate optional properties; an entry may fill
    /// either or both, so check each.
    /// </summary>
    public class NavigationEndpoint21
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata42 commandMetadata { get; set; }
        public UrlEndpoint2 urlEndpoint { get; set; }
        public SignalNavigationEndpoint signalNavigationEndpoint { get; set; }
    }

    public class SecondaryIcon
    {
        public string iconType { get; set; }
    }

    public class WebCommandMetadata43
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata43
    {
        public WebCommandMetadata43 webCommandMetadata { get; set; }
    }

    public class Icon12
    {
        public string iconType { get; set; }
    }

    public class Accessibility19
    {
        public string label { get; set; }
    }

    public class AccessibilityData27
    {
        public string label { get; set; }
    }

    public class AccessibilityData26
    {
        public AccessibilityData27 accessibilityData { get; set; }
    }

    /// <summary>
    /// Same field set as ButtonRenderer7 minus navigation, tooltip, text and targetId; used only as
    /// the back button of a menu header.
    /// </summary>
    public class ButtonRenderer8
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Icon12 icon { get; set; }
        public Accessibility19 accessibility { get; set; }
        public string trackingParams { get; set; }
        public AccessibilityData26 accessibilityData { get; set; }
    }

    public class BackButton
    {
        public ButtonRenderer8 buttonRenderer { get; set; }
    }

    public class Run32
    {
        public string text { get; set; }
    }

    public class Title14
    {
        public List<Run32> runs { get; set; }
    }

    /// <summary>
    /// Menu header made of an optional back button and a title split into runs.
    /// </summary>
    public class SimpleMenuHeaderRenderer
    {
        public BackButton backButton { get; set; }
        public Title14 title { get; set; }
    }

    public class Header
    {
        public SimpleMenuHeaderRenderer simpleMenuHeaderRenderer { get; set; }
    }

    /// <summary>
    /// Three fields, two of them bools (hack, inlined) that read false when absent, and a page
    /// string.
    /// </summary>
    public class WebMultiPageMenuSectionRendererExtension
    {
        public bool hack { get; set; }
        public string page { get; set; }
        public bool inlined { get; set; }
    }

    /// <summary>
    /// Section of a multi-page menu holding only a tracking string and the web extension settings.
    /// </summary>
    public class MultiPageMenuSectionRenderer2
    {
        public string trackingParams { get; set; }
        public WebMultiPageMenuSectionRendererExtension webMultiPageMenuSectionRendererExtension { get; set; }
    }
    public class Run33
    {
        public string text { get; set; }
    }

    public class DescriptionLine
    {
        public List<Run33> runs { get; set; }
    }

    public class Run34
    {
        public string text { get; set; }
    }

    public class Label3
    {
        public List<Run34> runs { get; set; }
    }

    public class SignalAction2
    {
        public string signal { get; set; }
    }

    /// <summary>
    /// ToggleOnAction and ToggleOffAction have the same shape through SignalAction2 and
    /// SignalAction3, each holding one signal string, but they are separate types and can't be
    /// assigned to each other.
    /// </summary>
    public class ToggleOnAction
    {
        public SignalAction2 signalAction { get; set; }
    }

    public class SignalAction3
    {
        public string signal { get; set; }
    }

    public class ToggleOffAction
    {
        public SignalAction3 signalAction { get; set; }
    }
}
