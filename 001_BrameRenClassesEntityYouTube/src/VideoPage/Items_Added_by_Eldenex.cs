/*
 * Plain classes with public get/set properties that nest into one tree, so that a deserializer can
 * fill it from a nested response describing a video page. ResponseContext holds tracking
 * parameters, config data and prefetch endpoints. VideoPrimaryInfoRenderer holds the title, view
 * counts, action menu, sentiment bar and date. VideoOwnerRenderer holds the owner's thumbnail,
 * title runs, subscription button and browse link. No type has constructors, logic or validation,
 * so any key absent from the input leaves a reference property null and a value property at its
 * type default, and consumers must null-check every hop they walk. Many classes share one shape
 * and differ only by a numeric suffix, giving each nesting position its own type.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{

    /// <summary>
    /// A single key/value pair. Both members are strings and stay null when absent. Nothing
    /// enforces unique keys, so a list of these may hold the same key twice, and any lookup has to
    /// decide which entry wins.
    /// </summary>
    public class Param
    {
        public string key {get;set;}
        public string value { get; set; }
    }

    /// <summary>
    /// Groups a list of Param entries under one service string. The list may be null when the key
    /// is missing, or empty, so iterate it only after a null check.
    /// </summary>
    public class ServiceTrackingParam
    {
        public string service { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword params be used as the property name; the member's
        /// actual name is params, so a name-matching deserializer binds it to a key spelled params.
        /// </summary>
        public List<Param> @params { get; set; }
    }

    public class YtConfigData
    {
        public string csn { get; set; }
        public string visitorData { get; set; }
        /// <summary>
        /// A plain int, so an absent key reads as 0 and cannot be told apart from an explicit 0.
        /// </summary>
        public int rootVisualElementType { get; set; }
    }

    /// <summary>
    /// A one-property wrapper around webCommandMetadata. The numbered CommandMetadataN classes
    /// below repeat this wrapper, each pointing at its own WebCommandMetadataN shape, so they are
    /// not interchangeable types.
    /// </summary>
    public class CommandMetadata
    {
        public WebCommandMetadata webCommandMetadata { get; set; }
    }

    public class PrefetchHintConfig
    {
        public int prefetchPriority { get; set; }
        public int countdownUiRelativeSecondsPrefetchCondition { get; set; }
    }

    public class WatchEndpointSupportedPrefetchConfig
    {
        public PrefetchHintConfig prefetchHintConfig { get; set; }
    }

    /// <summary>
    /// videoId, params and playerParams are carried as opaque strings; nothing here parses or
    /// checks them. The prefetch settings sit two levels down, under
    /// watchEndpointSupportedPrefetchConfig.prefetchHintConfig.
    /// </summary>
    public class WatchEndpoint
    {
        public string videoId { get; set; }
        /// <summary>
        /// Same @ escape as ServiceTrackingParam: the member's name is params, but here it holds a
        /// single string rather than a list.
        /// </summary>
        public string @params { get; set; }
        public string playerParams { get; set; }
        public WatchEndpointSupportedPrefetchConfig watchEndpointSupportedPrefetchConfig { get; set; }
    }

    public class WebPrefetchData
    {
        /// <summary>
        /// The element type is NavigationEndpoint without a suffix, distinct from the numbered
        /// NavigationEndpointN classes later in this namespace.
        /// </summary>
        public List<NavigationEndpoint> navigationEndpoints { get; set; }
    }

    public class WebResponseContextExtensionData
    {
        public YtConfigData ytConfigData { get; set; }
        public WebPrefetchData webPrefetchData { get; set; }
    }

    /// <summary>
    /// Reaching the prefetch list takes
    /// webResponseContextExtensionData.webPrefetchData.navigationEndpoints, and any of those three
    /// hops may be null.
    /// </summary>
    public class ResponseContext
    {
        public List<ServiceTrackingParam> serviceTrackingParams { get; set; }
        public WebResponseContextExtensionData webResponseContextExtensionData { get; set; }
    }

    /// <summary>
    /// One fragment of formatted text. Title.runs keeps fragments in list order, so the full title
    /// is their text joined in that order: runs "Part " and "1" give "Part 1". A null text in any
    /// run should be treated as empty when joining.
    /// </summary>
    public class Run
    {
        public string text { get; set; }
    }

    public class Title
    {
        public List<Run> runs { get; set; }
    }

    /// <summary>
    /// The suffix keeps this apart from ViewCount, the wrapper that holds the renderer. This class
    /// holds only the display string.
    /// </summary>
    public class ViewCount2
    {
        public string simpleText { get; set; }
    }

    public class ShortViewCount
    {
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Both counts are display text in simpleText, not numbers. Any numeric use means parsing that
    /// string, and either property may be null independently of the other.
    /// </summary>
    public class VideoViewCountRenderer
    {
        public ViewCount2 viewCount { get; set; }
        public ShortViewCount shortViewCount { get; set; }
    }

    public class ViewCount
    {
        public VideoViewCountRenderer videoViewCountRenderer { get; set; }
    }

    public class Run2
    {
        public string text { get; set; }
    }

    public class Text
    {
        public List<Run2> runs { get; set; }
    }

    public class Icon
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// The counterpart of the other WebCommandMetadataN shapes for menu navigation items.
    /// </summary>
    public class WebCommandMetadata2
    {
        public bool ignoreNavigation { get; set; }
        public string url { get; set; }
        /// <summary>
        /// Nullable, unlike the int rootVe in the other WebCommandMetadataN classes, so here an
        /// absent key reads as null rather than 0.
        /// </summary>
        public int? rootVe { get; set; }
    }

    public class CommandMetadata2
    {
        public WebCommandMetadata2 webCommandMetadata { get; set; }
    }

    public class Title2
    {
        public string simpleText { get; set; }
    }

    public class Run3
    {
        public string text { get; set; }
    }

    public class Content2
    {
        public List<Run3> runs { get; set; }
    }

    public class Text2
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata3
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata3
    {
        public WebCommandMetadata3 webCommandMetadata { get; set; }
    }

    public class SignInEndpoint
    {
        public bool hack { get; set; }
    }

    /// <summary>
    /// Wraps the renderer so that the nesting button.buttonRenderer maps one level to one class.
    /// </summary>
    public class Button
    {
        public ButtonRenderer buttonRenderer { get; set; }
    }

    /// <summary>
    /// The title is a single simpleText while content is a list of runs. The two text shapes are
    /// not interchangeable, so reading the modal's body means joining the runs.
    /// </summary>
    public class ModalWithTitleAndButtonRenderer
    {
        public Title2 title { get; set; }
        public Content2 content { get; set; }
        public Button button { get; set; }
    }

    public class Modal
    {
        public ModalWithTitleAndButtonRenderer modalWithTitleAndButtonRenderer { get; set; }
    }

    public class ModalEndpoint
    {
        public Modal modal { get; set; }
    }

    public class UrlEndpoint
    {
        public string url { get; set; }
    }

    /// <summary>
    /// Carries both modalEndpoint and urlEndpoint. Either may be null, so a consumer decides what
    /// the item does by testing which of them is present.
    /// </summary>
    public class NavigationEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata2 commandMetadata { get; set; }
        public ModalEndpoint modalEndpoint { get; set; }
        public UrlEndpoint urlEndpoint { get; set; }
    }

    public class MenuNavigationItemRenderer
    {
        public Text text { get; set; }
        public Icon icon { get; set; }
        public NavigationEndpoint2 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
    }

    public class Run4
    {
        public string text { get; set; }
    }

    public class Text3
    {
        public List<Run4> runs { get; set; }
    }

    public class Icon2
    {
        public string iconType { get; set; }
    }

    public class WebCommandMetadata4
    {
        public string url { get; set; }
        /// <summary>
        /// A bool defaults to false, so a missing sendPost reads the same as an explicit false.
        /// </summary>
        public bool sendPost { get; set; }
    }

    public class CommandMetadata4
    {
        public WebCommandMetadata4 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// targetId and visibility are plain strings with no enum, so any value passes through
    /// unchecked and comparisons are exact string matches.
    /// </summary>
    public class ChangeEngagementPanelVisibilityAction
    {
        public string targetId { get; set; }
        public string visibility { get; set; }
    }

    public class Action
    {
        public ChangeEngagementPanelVisibilityAction changeEngagementPanelVisibilityAction { get; set; }
    }

    /// <summary>
    /// signal is a plain string, and actions is a list that may be null or empty; each Action holds
    /// at most one ChangeEngagementPanelVisibilityAction.
    /// </summary>
    public class SignalServiceEndpoint
    {
        public string signal { get; set; }
        public List<Action> actions { get; set; }
    }

    public class ServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata4 commandMetadata { get; set; }
        public SignalServiceEndpoint signalServiceEndpoint { get; set; }
    }

    public class MenuServiceItemRenderer
    {
        public Text3 text { get; set; }
        public Icon2 icon { get; set; }
        public ServiceEndpoint serviceEndpoint { get; set; }
        public string trackingParams { get; set; }
    }

    /// <summary>
    /// A menu entry that can hold one of two renderer shapes. Whichever key the input lacks stays
    /// null, so code iterating MenuRenderer.items must handle either one and also an item carrying
    /// neither.
    /// </summary>
    public class Item
    {
        public MenuNavigationItemRenderer menuNavigationItemRenderer { get; set; }
        public MenuServiceItemRenderer menuServiceItemRenderer { get; set; }
    }

    public class Style
    {
        public string styleType { get; set; }
    }

    public class DefaultIcon
    {
        public string iconType { get; set; }
    }

    public class AccessibilityData
    {
        public string label { get; set; }
    }

    public class Accessibility
    {
        public AccessibilityData accessibilityData { get; set; }
    }

    /// <summary>
    /// The default and toggled forms share a shape: an accessibility label nested two levels down,
    /// plus simpleText. They live in separate classes, so code that reads both needs two paths.
    /// </summary>
    public class DefaultText
    {
        public Accessibility accessibility { get; set; }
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

    public class ToggledText
    {
        public Accessibility2 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Holds the label directly, unlike Accessibility and Accessibility2, which nest it one level
    /// deeper inside an AccessibilityData object. Code reading a label must follow the path of the
    /// type it actually holds.
    /// </summary>
    public class Accessibility3
    {
        public string label { get; set; }
    }

    public class ToggledStyle
    {
        public string styleType { get; set; }
    }

    public class WebCommandMetadata5
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata5
    {
        public WebCommandMetadata5 webCommandMetadata { get; set; }
    }

    public class Title3
    {
        public string simpleText { get; set; }
    }

    public class Content3
    {
        public string simpleText { get; set; }
    }

    public class Text4
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata6
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata6
    {
        public WebCommandMetadata6 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata7
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata7
    {
        public WebCommandMetadata7 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint2
    {
        public string videoId { get; set; }
    }

    public class NextEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata7 commandMetadata { get; set; }
        public WatchEndpoint2 watchEndpoint { get; set; }
    }

    /// <summary>
    /// nextEndpoint carries the watch target, reached as nextEndpoint.watchEndpoint.videoId.
    /// idamTag is kept as an opaque string.
    /// </summary>
    public class SignInEndpoint2
    {
        public NextEndpoint nextEndpoint { get; set; }
        public string idamTag { get; set; }
    }

    public class NavigationEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata6 commandMetadata { get; set; }
        public SignInEndpoint2 signInEndpoint { get; set; }
    }

    public class Button2
    {
        public ButtonRenderer2 buttonRenderer { get; set; }
    }

    public class ModalWithTitleAndButtonRenderer2
    {
        public Title3 title { get; set; }
        public Content3 content { get; set; }
        public Button2 button { get; set; }
    }

    public class Modal2
    {
        public ModalWithTitleAndButtonRenderer2 modalWithTitleAndButtonRenderer { get; set; }
    }

    public class ModalEndpoint2
    {
        public Modal2 modal { get; set; }
    }

    /// <summary>
    /// Pairs a no-navigation command metadata, which carries only ignoreNavigation, with a modal
    /// whose button uses ButtonRenderer2.
    /// </summary>
    public class DefaultNavigationEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata5 commandMetadata { get; set; }
        public ModalEndpoint2 modalEndpoint { get; set; }
    }

    public class AccessibilityData4
    {
        public string label { get; set; }
    }

    /// <summary>
    /// The suffixes run backwards here: AccessibilityData3 wraps AccessibilityData4, which holds
    /// the label. The same holds for AccessibilityData5 and AccessibilityData6.
    /// </summary>
    public class AccessibilityData3
    {
        public AccessibilityData4 accessibilityData { get; set; }
    }

    public class ToggleButtonIdData
    {
        public string id { get; set; }
    }

    /// <summary>
    /// A single nested string id sits at toggleButtonIdData.id; it stays null if either level is
    /// absent.
    /// </summary>
    public class ToggleButtonSupportedData
    {
        public ToggleButtonIdData toggleButtonIdData { get; set; }
    }

    public class Run5
    {
        public string text { get; set; }
    }

    public class Text5
    {
        public List<Run5> runs { get; set; }
    }

    public class WebCommandMetadata8
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata8
    {
        public WebCommandMetadata8 webCommandMetadata { get; set; }
    }

    public class UnifiedSharePanelRenderer
    {
        public string trackingParams { get; set; }
        /// <summary>
        /// Defaults to false when absent, like every bool in this namespace.
        /// </summary>
        public bool showLoadingSpinner { get; set; }
    }

    public class Popup
    {
        public UnifiedSharePanelRenderer unifiedSharePanelRenderer { get; set; }
    }

    public class Command
    {
        public OpenPopupAction openPopupAction { get; set; }
    }

    /// <summary>
    /// serializedShareEntity is an opaque string that nothing here decodes. commands may hold
    /// several entries, each wrapping one openPopupAction.
    /// </summary>
    public class ShareEntityServiceEndpoint
    {
        public string serializedShareEntity { get; set; }
        public List<Command> commands { get; set; }
    }

    public class ServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata8 commandMetadata { get; set; }
        public ShareEntityServiceEndpoint shareEntityServiceEndpoint { get; set; }
    }

    public class Icon3
    {
        public string iconType { get; set; }
    }

    public class Accessibility4
    {
        public string label { get; set; }
    }

    public class WebCommandMetadata9
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata9
    {
        public WebCommandMetadata9 webCommandMetadata { get; set; }
    }

    public class Title4
    {
        public string simpleText { get; set; }
    }

    public class Content4
    {
        public string simpleText { get; set; }
    }

    public class Text6
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata10
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata10
    {
        public WebCommandMetadata10 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata11
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata11
    {
        public WebCommandMetadata11 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Same shape as WatchEndpoint2 and WatchEndpoint5: only a videoId, without the params or
    /// prefetch settings of WatchEndpoint.
    /// </summary>
    public class WatchEndpoint3
    {
        public string videoId { get; set; }
    }

    public class NextEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata11 commandMetadata { get; set; }
        public WatchEndpoint3 watchEndpoint { get; set; }
    }

    public class SignInEndpoint3
    {
        public NextEndpoint2 nextEndpoint { get; set; }
        public string idamTag { get; set; }
    }

    public class NavigationEndpoint6
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata10 commandMetadata { get; set; }
        public SignInEndpoint3 signInEndpoint { get; set; }
    }

    public class Button3
    {
        public ButtonRenderer4 buttonRenderer { get; set; }
    }

    public class ModalWithTitleAndButtonRenderer3
    {
        public Title4 title { get; set; }
        public Content4 content { get; set; }
        public Button3 button { get; set; }
    }

    public class Modal3
    {
        public ModalWithTitleAndButtonRenderer3 modalWithTitleAndButtonRenderer { get; set; }
    }

    public class ModalEndpoint3
    {
        public Modal3 modal { get; set; }
    }

    public class NavigationEndpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata9 commandMetadata { get; set; }
        public ModalEndpoint3 modalEndpoint { get; set; }
    }

    public class AccessibilityData6
    {
        public string label { get; set; }
    }

    public class AccessibilityData5
    {
        public AccessibilityData6 accessibilityData { get; set; }
    }

    /// <summary>
    /// Either toggleButtonRenderer or buttonRenderer may be set, and each uses its own renderer
    /// type. Handle both, and also the case where both are null.
    /// </summary>
    public class TopLevelButton
    {
        public ToggleButtonRenderer toggleButtonRenderer { get; set; }
        public ButtonRenderer3 buttonRenderer { get; set; }
    }

    public class AccessibilityData7
    {
        public string label { get; set; }
    }

    public class Accessibility5
    {
        public AccessibilityData7 accessibilityData { get; set; }
    }

    /// <summary>
    /// items and topLevelButtons are separate lists with different element types, and either may be
    /// null or empty. accessibility reaches its label through accessibilityData.label.
    /// </summary>
    public class MenuRenderer
    {
        public List<Item> items { get; set; }
        public string trackingParams { get; set; }
        public List<TopLevelButton> topLevelButtons { get; set; }
        public Accessibility5 accessibility { get; set; }
    }

    public class VideoActions
    {
        public MenuRenderer menuRenderer { get; set; }
    }

    /// <summary>
    /// The three percentages are independent ints. Nothing ties them to each other or to
    /// likeStatus, and a missing one reads as 0, so a bar built from them should not assume they
    /// sum to any total.
    /// </summary>
    public class SentimentBarRenderer
    {
        public int percentIfIndifferent { get; set; }
        public int percentIfLiked { get; set; }
        public int percentIfDisliked { get; set; }
        public string likeStatus { get; set; }
        public string tooltip { get; set; }
    }

    public class SentimentBar
    {
        public SentimentBarRenderer sentimentBarRenderer { get; set; }
    }

    public class DateText
    {
        public string simpleText { get; set; }
    }

    /// <summary>
    /// Reading the view count text takes viewCount.videoViewCountRenderer.viewCount.simpleText,
    /// four hops, any of which can be null. The title is built by joining title.runs.
    /// </summary>
    public class VideoPrimaryInfoRenderer
    {
        public Title title { get; set; }
        public ViewCount viewCount { get; set; }
        public VideoActions videoActions { get; set; }
        public string trackingParams { get; set; }
        public SentimentBar sentimentBar { get; set; }
        public DateText dateText { get; set; }
    }

    /// <summary>
    /// Holds a list of thumbnail entries; the list may be null or empty, and its order is the order
    /// of the input.
    /// </summary>
    public class Thumbnail
    {
        public List<Thumbnail2> thumbnails { get; set; }
    }

    public class WebCommandMetadata12
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata12
    {
        public WebCommandMetadata12 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint
    {
        public string browseId { get; set; }
    }

    public class NavigationEndpoint7
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata12 commandMetadata { get; set; }
        public BrowseEndpoint browseEndpoint { get; set; }
    }

    /// <summary>
    /// Unlike Run, a title fragment here can carry a link. The browse target sits at
    /// navigationEndpoint.browseEndpoint.browseId, and navigationEndpoint stays null for fragments
    /// without a link.
    /// </summary>
    public class Run6
    {
        public string text { get; set; }
        public NavigationEndpoint7 navigationEndpoint { get; set; }
    }

    public class Title5
    {
        public List<Run6> runs { get; set; }
    }

    public class SubscriptionButton
    {
        public string type { get; set; }
    }

    public class WebCommandMetadata13
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata13
    {
        public WebCommandMetadata13 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Adds canonicalBaseUrl to the browseId held by BrowseEndpoint, so owner links carry both
    /// identifiers.
    /// </summary>
    public class BrowseEndpoint2
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint8
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata13 commandMetadata { get; set; }
        public BrowseEndpoint2 browseEndpoint { get; set; }
    }

    public class Run7
    {
        public string text { get; set; }
    }

    public class SubscriberCountText
    {
        public List<Run7> runs { get; set; }
    }

    /// <summary>
    /// subscriberCountText is a list of runs, not simpleText, so reading it means joining the runs.
    /// The owner's link comes through navigationEndpoint, while title runs may carry their own
    /// separate links.
    /// </summary>
    public class VideoOwnerRenderer
    {
        public Thumbnail thumbnail { get; set; }
        public Title5 title { get; set; }
        public SubscriptionButton subscriptionButton { get; set; }
        public NavigationEndpoint8 navigationEndpoint { get; set; }
        public SubscriberCountText subscriberCountText { get; set; }
        public string trackingParams { get; set; }
    }

    public class Owner
    {
        public VideoOwnerRenderer videoOwnerRenderer { get; set; }
    }

    public class WebCommandMetadata14
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata14
    {
        public WebCommandMetadata14 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// startTimeSeconds is a plain int, so a missing key reads as 0, the same as starting at the
    /// beginning. continuePlayback likewise reads false when absent.
    /// </summary>
    public class WatchEndpoint4
    {
        public string videoId { get; set; }
        public bool continuePlayback { get; set; }
        public int startTimeSeconds { get; set; }
    }

    public class NavigationEndpoint9
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata14 commandMetadata { get; set; }
        public WatchEndpoint4 watchEndpoint { get; set; }
    }

    /// <summary>
    /// A fragment of the description that may link to a point in a video. For example, a run whose
    /// navigationEndpoint.watchEndpoint.startTimeSeconds is 90 points 1 minute 30 seconds in. Plain
    /// fragments leave navigationEndpoint null.
    /// </summary>
    public class Run8
    {
        public string text { get; set; }
        public NavigationEndpoint9 navigationEndpoint { get; set; }
    }

    /// <summary>
    /// The full description is the runs' text joined in list order, whether or not each run carries
    /// a link.
    /// </summary>
    public class Description
    {
        public List<Run8> runs { get; set; }
    }

    public class Run9
    {
        public string text { get; set; }
    }

    public class Text7
    {
        public List<Run9> runs { get; set; }
    }

    public class WebCommandMetadata15
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata15
    {
        public WebCommandMetadata15 webCommandMetadata { get; set; }
    }

    public class Title6
    {
        public string simpleText { get; set; }
    }

    public class Content5
    {
        public string simpleText { get; set; }
    }

    public class Text8
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata16
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata16
    {
        public WebCommandMetadata16 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata17
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata17
    {
        public WebCommandMetadata17 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint5
    {
        public string videoId { get; set; }
    }

    public class NextEndpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata17 commandMetadata { get; set; }
        public WatchEndpoint5 watchEndpoint { get; set; }
    }

    /// <summary>
    /// Adds continueAction to the nextEndpoint and idamTag shape of SignInEndpoint2 and
    /// SignInEndpoint3. All three are kept as unparsed values.
    /// </summary>
    public class SignInEndpoint4
    {
        public NextEndpoint3 nextEndpoint { get; set; }
        public string continueAction { get; set; }
        public string idamTag { get; set; }
    }

    /// <summary>
    /// The last sign-in navigation shape. It ties CommandMetadata16, whose rootVe is a plain int
    /// reading 0 when absent, to SignInEndpoint4.
    /// </summary>
    public class NavigationEndpoint11
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata16 commandMetadata { get; set; }
        public SignInEndpoint4 signInEndpoint { get; set; }
    }
}
