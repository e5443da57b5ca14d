/*
 * Declares a tree of data-only classes whose public auto-properties use lower camel case names, so
 * each class mirrors one object level of a nested key/value document such as JSON. None of them
 * has a constructor, a method or any validation, and data moves only by setting properties. An
 * outer wrapper holds one renderer, which in turn holds endpoints, text runs, thumbnails and
 * accessibility labels. No property is initialized, so every reference and list stays null and
 * every non-nullable int or bool stays 0 or false until set, and readers must null-check each
 * level they walk. Many classes with numeric suffixes have identical members but are distinct
 * types, so a value of one can't be assigned to another without copying.
 */
using System.Collections.Generic;
namespace BrameRen.Classes.Entity.YouTube.VideoPage
    {
        /// <summary>
        /// One compact list entry. videoId and trackingParams are plain strings and every other
        /// member is a reference that stays null when unset. thumbnailOverlays and ownerBadges are
        /// lists, so "no overlays" can arrive either as null or as an empty list, and a reader has
        /// to handle both.
        /// </summary>
        public class CompactVideoRenderer2
        {
            public string videoId { get; set; }
            public Thumbnail6 thumbnail { get; set; }
            public Title10 title { get; set; }
            public LongBylineText2 longBylineText { get; set; }
            public ViewCountText2 viewCountText { get; set; }
            public LengthText2 lengthText { get; set; }
            public NavigationEndpoint17 navigationEndpoint { get; set; }
            public ShortBylineText2 shortBylineText { get; set; }
            public ChannelThumbnail2 channelThumbnail { get; set; }
            public string trackingParams { get; set; }
            public ShortViewCountText2 shortViewCountText { get; set; }
            public List<ThumbnailOverlay2> thumbnailOverlays { get; set; }
            public Accessibility13 accessibility { get; set; }
            public List<OwnerBadge> ownerBadges { get; set; }
        }

        /// <summary>
        /// Holds two independent properties, and nothing enforces that only one of them is set. A
        /// consumer must null-check each one and may find both filled or neither filled.
        /// </summary>
        public class Result
        {
            public CompactAutoplayRenderer compactAutoplayRenderer { get; set; }
            public CompactVideoRenderer2 compactVideoRenderer { get; set; }
        }

        /// <summary>
        /// A single text segment. Label2 keeps a multi-part label as a list of these runs rather
        /// than as one string, and the list order is the only ordering that is kept.
        /// </summary>
        public class Run22
        {
            public string text { get; set; }
        }

        public class Label2
        {
            public List<Run22> runs { get; set; }
        }

        /// <summary>
        /// Stores the continuation value as a plain string with no parsing or checks, next to its
        /// own tracking string and a label built from runs.
        /// </summary>
        public class NextContinuationData2
        {
            public string continuation { get; set; }
            public string clickTrackingParams { get; set; }
            public Label2 label { get; set; }
        }

        public class Continuation2
        {
            public NextContinuationData2 nextContinuationData { get; set; }
        }

        /// <summary>
        /// results and continuations are separate lists. A list that was never set is null rather
        /// than empty, so iterating over it needs a null check first.
        /// </summary>
        public class SecondaryResults2
        {
            public List<Result> results { get; set; }
            public List<Continuation2> continuations { get; set; }
            public string trackingParams { get; set; }
        }

        /// <summary>
        /// Adds one wrapper level around SecondaryResults2, so reaching the list takes two hops:
        /// secondaryResults.secondaryResults.results.
        /// </summary>
        public class SecondaryResults
        {
            public SecondaryResults2 secondaryResults { get; set; }
        }

        /// <summary>
        /// rootVe is a non-nullable int, so an absent value reads as 0 and can't be told apart from
        /// an explicit 0.
        /// </summary>
        public class WebCommandMetadata29
        {
            public string url { get; set; }
            public string webPageType { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata29
        {
            public WebCommandMetadata29 webCommandMetadata { get; set; }
        }

        /// <summary>
        /// Both members are non-nullable ints. When unset, each reads as 0, so a priority of 0 may
        /// mean either "given as 0" or "not given".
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

        public class WatchEndpoint8
        {
            public string videoId { get; set; }
            /// <summary>
            /// The @ prefix lets the C# keyword params be used as the property name. Reflection and
            /// name-based mappers see the member as params, without the @.
            /// </summary>
            public string @params { get; set; }
            public string playerParams { get; set; }
            public WatchEndpointSupportedPrefetchConfig2 watchEndpointSupportedPrefetchConfig { get; set; }
        }

        /// <summary>
        /// Ties a tracking string to command metadata and a watch endpoint. The video id is reached
        /// through watchEndpoint.videoId, not directly on this class.
        /// </summary>
        public class AutoplayVideo
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata29 commandMetadata { get; set; }
            public WatchEndpoint8 watchEndpoint { get; set; }
        }

        /// <summary>
        /// mode is a free string with no enum behind it, so any value is accepted and callers
        /// compare text themselves.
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
        /// countDownSecs, and autoplayCount inside webAutoplayRendererData, are ints that default
        /// to 0, so a missing count and a real zero look the same. sets is a list that may be null.
        /// </summary>
        public class Autoplay2
        {
            public List<Set> sets { get; set; }
            public int countDownSecs { get; set; }
            public WebAutoplayRendererData webAutoplayRendererData { get; set; }
        }

        /// <summary>
        /// A wrapper whose only property has the same name as its role, so the list is reached as
        /// autoplay.autoplay.sets.
        /// </summary>
        public class Autoplay
        {
            public Autoplay2 autoplay { get; set; }
        }

        /// <summary>
        /// Groups three independent branches, and any of them can be null on its own. Results is
        /// declared outside this file's visible types, and this class only holds a reference to it.
        /// </summary>
        public class TwoColumnWatchNextResults
        {
            public Results results { get; set; }
            public SecondaryResults secondaryResults { get; set; }
            public Autoplay autoplay { get; set; }
        }

        /// <summary>
        /// The outermost wrapper of this branch. A related video is reached as
        /// twoColumnWatchNextResults.secondaryResults.secondaryResults.results[i].compactVideoRenderer,
        /// with a null check at each hop.
        /// </summary>
        public class Contents
        {
            public TwoColumnWatchNextResults twoColumnWatchNextResults { get; set; }
        }

        /// <summary>
        /// Has the same members as WebCommandMetadata29 but is a separate type, so the two can't be
        /// assigned to each other.
        /// </summary>
        public class WebCommandMetadata30
        {
            public string url { get; set; }
            public string webPageType { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata30
        {
            public WebCommandMetadata30 webCommandMetadata { get; set; }
        }

        /// <summary>
        /// Carries only videoId. WatchEndpoint8 additionally has params, playerParams and a
        /// prefetch config, so the two types can't stand in for each other.
        /// </summary>
        public class WatchEndpoint9
        {
            public string videoId { get; set; }
        }

        /// <summary>
        /// Points at a video through watchEndpoint.videoId, with click tracking and command
        /// metadata alongside it.
        /// </summary>
        public class CurrentVideoEndpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata30 commandMetadata { get; set; }
            public WatchEndpoint9 watchEndpoint { get; set; }
        }

        /// <summary>
        /// Unlike WebCommandMetadata29 and 30, this type has no webPageType, only url and rootVe.
        /// rootVe reads 0 when unset.
        /// </summary>
        public class WebCommandMetadata31
        {
            public string url { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata31
        {
            public WebCommandMetadata31 webCommandMetadata { get; set; }
        }

        public class UrlEndpoint2
        {
            public string url { get; set; }
        }

        /// <summary>
        /// Pairs command metadata with a urlEndpoint that holds a single url string.
        /// </summary>
        public class AnalyticsEndpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata31 commandMetadata { get; set; }
            public UrlEndpoint2 urlEndpoint { get; set; }
        }

        /// <summary>
        /// Mostly non-nullable bool flags, each of which reads false when unset, so an absent flag
        /// and an explicit false are indistinguishable. privacyStatus and the message and key
        /// members are free strings with no checks.
        /// </summary>
        public class EditOnWatchRenderer
        {
            public bool editEnabled { get; set; }
            public bool showEditorProcessingStatus { get; set; }
            public bool showEnhanceConfirmation { get; set; }
            public string editorProgressFeedbackKey { get; set; }
            public string enhanceConfirmationProjectId { get; set; }
            public string apiaryFeedbackClientId { get; set; }
            public bool allowMarkUnlisted { get; set; }
            public string enhanceConfirmationMessage { get; set; }
            public bool enhanceEnabled { get; set; }
            public AnalyticsEndpoint analyticsEndpoint { get; set; }
            public bool videoIsProcessing { get; set; }
            public bool interactivityEnabled { get; set; }
            public string privacyStatus { get; set; }
            public bool audioEnhanceEnabled { get; set; }
            public bool creatorEndscreenEnabled { get; set; }
            public bool videoIsLivePremiere { get; set; }
        }

        public class EditContents
        {
            public EditOnWatchRenderer editOnWatchRenderer { get; set; }
        }

        /// <summary>
        /// width and height are ints that read 0 when unset. Integer division such as width /
        /// height with an unset height of 0 throws DivideByZeroException, so any ratio needs a
        /// guard.
        /// </summary>
        public class Thumbnail10
        {
            public string url { get; set; }
            public int width { get; set; }
            public int height { get; set; }
        }

        /// <summary>
        /// Keeps several thumbnail entries in one list. No order or size rule is enforced, so
        /// picking a size means scanning the width and height values.
        /// </summary>
        public class Thumbnail9
        {
            public List<Thumbnail10> thumbnails { get; set; }
        }

        public class AccessibilityData20
        {
            public string label { get; set; }
        }

        public class Accessibility14
        {
            public AccessibilityData20 accessibilityData { get; set; }
        }

        /// <summary>
        /// Carries both an accessibility label and simpleText as separate strings. Nothing keeps
        /// the two consistent.
        /// </summary>
        public class Title11
        {
            public Accessibility14 accessibility { get; set; }
            public string simpleText { get; set; }
        }

        public class WebCommandMetadata32
        {
            public string url { get; set; }
            public string webPageType { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata32
        {
            public WebCommandMetadata32 webCommandMetadata { get; set; }
        }

        /// <summary>
        /// Unlike BrowseEndpoint9, this type also carries canonicalBaseUrl. Both are plain strings.
        /// </summary>
        public class BrowseEndpoint8
        {
            public string browseId { get; set; }
            public string canonicalBaseUrl { get; set; }
        }

        /// <summary>
        /// Wraps a browse endpoint with click tracking and metadata. It is reached from each Run23
        /// in a byline.
        /// </summary>
        public class NavigationEndpoint19
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata32 commandMetadata { get; set; }
            public BrowseEndpoint8 browseEndpoint { get; set; }
        }

        /// <summary>
        /// Unlike Run22, each run can carry its own navigationEndpoint, so different segments of
        /// one byline can point to different targets, and a run without a link leaves that member
        /// null.
        /// </summary>
        public class Run23
        {
            public string text { get; set; }
            public NavigationEndpoint19 navigationEndpoint { get; set; }
        }

        public class ShortBylineText3
        {
            public List<Run23> runs { get; set; }
        }

        /// <summary>
        /// A display string only. EndScreenVideoRenderer also has the numeric lengthInSeconds, and
        /// nothing links the two values.
        /// </summary>
        public class LengthText3
        {
            public string simpleText { get; set; }
        }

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

        public class WatchEndpoint10
        {
            public string videoId { get; set; }
        }

        /// <summary>
        /// Has the same shape as CurrentVideoEndpoint (tracking string, metadata, watchEndpoint
        /// holding videoId) but uses different member types.
        /// </summary>
        public class NavigationEndpoint20
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata33 commandMetadata { get; set; }
            public WatchEndpoint10 watchEndpoint { get; set; }
        }

        public class ShortViewCountText3
        {
            public string simpleText { get; set; }
        }

        public class PublishedTimeText
        {
            public string simpleText { get; set; }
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
        /// A text node that keeps an accessible label next to the visible simpleText, each as its
        /// own string.
        /// </summary>
        public class Text13
        {
            public Accessibility15 accessibility { get; set; }
            public string simpleText { get; set; }
        }

        /// <summary>
        /// style is a free string that is not checked against any set of values.
        /// </summary>
        public class ThumbnailOverlayTimeStatusRenderer3
        {
            public Text13 text { get; set; }
            public string style { get; set; }
        }

        public class Run24
        {
            public string text { get; set; }
        }

        public class Text14
        {
            public List<Run24> runs { get; set; }
        }

        /// <summary>
        /// Its text comes as runs rather than as simpleText, unlike the time-status renderer beside
        /// it.
        /// </summary>
        public class ThumbnailOverlayNowPlayingRenderer3
        {
            public Text14 text { get; set; }
        }

        /// <summary>
        /// Holds two optional renderers side by side, so each overlay entry may fill either one,
        /// both, or neither.
        /// </summary>
        public class ThumbnailOverlay3
        {
            public ThumbnailOverlayTimeStatusRenderer3 thumbnailOverlayTimeStatusRenderer { get; set; }
            public ThumbnailOverlayNowPlayingRenderer3 thumbnailOverlayNowPlayingRenderer { get; set; }
        }

        /// <summary>
        /// Mixes display strings (lengthText, shortViewCountText, publishedTimeText) with the
        /// numeric lengthInSeconds.
        /// </summary>
        public class EndScreenVideoRenderer
        {
            public string videoId { get; set; }
            public Thumbnail9 thumbnail { get; set; }
            public Title11 title { get; set; }
            public ShortBylineText3 shortBylineText { get; set; }
            public LengthText3 lengthText { get; set; }
            /// <summary>
            /// A 32-bit int holds up to 2,147,483,647 seconds, about 68 years. An unset value reads
            /// 0.
            /// </summary>
            public int lengthInSeconds { get; set; }
            public NavigationEndpoint20 navigationEndpoint { get; set; }
            public string trackingParams { get; set; }
            public ShortViewCountText3 shortViewCountText { get; set; }
            public PublishedTimeText publishedTimeText { get; set; }
            public List<ThumbnailOverlay3> thumbnailOverlays { get; set; }
        }

        public class Result2
        {
            public EndScreenVideoRenderer endScreenVideoRenderer { get; set; }
        }

        public class Run25
        {
            public string text { get; set; }
        }

        public class Title12
        {
            public List<Run25> runs { get; set; }
        }

        /// <summary>
        /// results is a list of Result2 wrappers, so each video sits one level down at
        /// results[i].endScreenVideoRenderer.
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

        /// <summary>
        /// Together with PlayerOverlays, this forms the path
        /// playerOverlayRenderer.endScreen.watchNextEndScreenRenderer.results[i].endScreenVideoRenderer.
        /// </summary>
        public class PlayerOverlayRenderer
        {
            public EndScreen endScreen { get; set; }
        }

        public class PlayerOverlays
        {
            public PlayerOverlayRenderer playerOverlayRenderer { get; set; }
        }

        /// <summary>
        /// sendPost is a non-nullable bool, so it reads false when absent.
        /// </summary>
        public class WebCommandMetadata34
        {
            public string url { get; set; }
            public bool sendPost { get; set; }
        }

        public class CommandMetadata34
        {
            public WebCommandMetadata34 webCommandMetadata { get; set; }
        }

        public class SignalAction
        {
            public string signal { get; set; }
        }

        public class Action6
        {
            public SignalAction signalAction { get; set; }
        }

        /// <summary>
        /// Keeps a top-level signal string plus a list of actions, and each action wraps its own
        /// signalAction.signal. The two levels are independent strings.
        /// </summary>
        public class SignalServiceEndpoint2
        {
            public string signal { get; set; }
            public List<Action6> actions { get; set; }
        }

        /// <summary>
        /// Has the same shape as ServiceEndpoint3 further down, but every member type is distinct
        /// (CommandMetadata34 vs 35, SignalServiceEndpoint2 vs 3).
        /// </summary>
        public class OnResponseReceivedEndpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata34 commandMetadata { get; set; }
            public SignalServiceEndpoint2 signalServiceEndpoint { get; set; }
        }

        public class Run26
        {
            public string text { get; set; }
        }

        public class Title13
        {
            public List<Run26> runs { get; set; }
        }

        public class Run27
        {
            public string text { get; set; }
        }

        public class Text15
        {
            public List<Run27> runs { get; set; }
        }

        public class WebCommandMetadata35
        {
            public string url { get; set; }
            public bool sendPost { get; set; }
        }

        public class CommandMetadata35
        {
            public WebCommandMetadata35 webCommandMetadata { get; set; }
        }

        public class SignalAction2
        {
            public string signal { get; set; }
        }

        public class Action7
        {
            public SignalAction2 signalAction { get; set; }
        }

        public class SignalServiceEndpoint3
        {
            public string signal { get; set; }
            public List<Action7> actions { get; set; }
        }

        public class ServiceEndpoint3
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata35 commandMetadata { get; set; }
            public SignalServiceEndpoint3 signalServiceEndpoint { get; set; }
        }

        /// <summary>
        /// One menu entry: text as runs, plus the service endpoint it carries and a tracking
        /// string.
        /// </summary>
        public class MenuServiceItemRenderer2
        {
            public Text15 text { get; set; }
            public ServiceEndpoint3 serviceEndpoint { get; set; }
            public string trackingParams { get; set; }
        }

        public class Item2
        {
            public MenuServiceItemRenderer2 menuServiceItemRenderer { get; set; }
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
        /// items is a list of Item2 wrappers, so each entry is reached as
        /// items[i].menuServiceItemRenderer.
        /// </summary>
        public class MenuRenderer2
        {
            public List<Item2> items { get; set; }
            public string trackingParams { get; set; }
            public Accessibility16 accessibility { get; set; }
        }

        public class Menu
        {
            public MenuRenderer2 menuRenderer { get; set; }
        }

        public class Icon5
        {
            public string iconType { get; set; }
        }

        /// <summary>
        /// Accessibility17 holds the label directly, while AccessibilityData23 wraps
        /// AccessibilityData24 one level deeper.
        /// </summary>
        public class Accessibility17
        {
            public string label { get; set; }
        }

        public class AccessibilityData24
        {
            public string label { get; set; }
        }

        public class AccessibilityData23
        {
            public AccessibilityData24 accessibilityData { get; set; }
        }

        /// <summary>
        /// Has the same member names, targetId and visibility, as
        /// EngagementPanelSectionListRenderer. Nothing in the code links the two, so any matching
        /// by targetId is left to the consumer.
        /// </summary>
        public class ChangeEngagementPanelVisibilityAction2
        {
            public string targetId { get; set; }
            public string visibility { get; set; }
        }

        public class Command2
        {
            public ChangeEngagementPanelVisibilityAction2 changeEngagementPanelVisibilityAction { get; set; }
        }

        /// <summary>
        /// Carries both accessibility forms, so one label may appear at accessibility.label and
        /// also at accessibilityData.accessibilityData.label. The action sits in command.
        /// </summary>
        public class ButtonRenderer7
        {
            public Icon5 icon { get; set; }
            public Accessibility17 accessibility { get; set; }
            public string trackingParams { get; set; }
            public AccessibilityData23 accessibilityData { get; set; }
            public Command2 command { get; set; }
        }

        public class VisibilityButton
        {
            public ButtonRenderer7 buttonRenderer { get; set; }
        }

        /// <summary>
        /// Groups a title made of runs, an optional menu and a visibility button. Each is a
        /// separate reference that may be null.
        /// </summary>
        public class EngagementPanelTitleHeaderRenderer
        {
            public Title13 title { get; set; }
            public Menu menu { get; set; }
            public VisibilityButton visibilityButton { get; set; }
            public string trackingParams { get; set; }
        }

        public class Header
        {
            public EngagementPanelTitleHeaderRenderer engagementPanelTitleHeaderRenderer { get; set; }
        }

        public class WebCommandMetadata36
        {
            public string url { get; set; }
            public bool sendPost { get; set; }
        }

        public class CommandMetadata36
        {
            public WebCommandMetadata36 webCommandMetadata { get; set; }
        }

        public class GetTranscriptEndpoint
        {
            public string @params { get; set; }
        }

        public class ContinuationEndpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata36 commandMetadata { get; set; }
            public GetTranscriptEndpoint getTranscriptEndpoint { get; set; }
        }

        /// <summary>
        /// trigger is a free string. The endpoint holds the getTranscriptEndpoint params string
        /// that a caller would send.
        /// </summary>
        public class ContinuationItemRenderer
        {
            public string trigger { get; set; }
            public ContinuationEndpoint continuationEndpoint { get; set; }
        }

        /// <summary>
        /// Holds a single continuationItemRenderer rather than a list, so each panel carries at
        /// most one continuation item.
        /// </summary>
        public class Content8
        {
            public ContinuationItemRenderer continuationItemRenderer { get; set; }
        }

        /// <summary>
        /// panelIdentifier, targetId and visibility are separate strings with no enforced relation
        /// between them.
        /// </summary>
        public class EngagementPanelSectionListRenderer
        {
            public string panelIdentifier { get; set; }
            public Header header { get; set; }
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

        public class Run28
        {
            public string text { get; set; }
        }

        public class TooltipText
        {
            public List<Run28> runs { get; set; }
        }

        public class WebCommandMetadata37
        {
            public string url { get; set; }
            public string webPageType { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata37
        {
            public WebCommandMetadata37 webCommandMetadata { get; set; }
        }

        /// <summary>
        /// Carries only browseId. BrowseEndpoint8 also has canonicalBaseUrl.
        /// </summary>
        public class BrowseEndpoint9
        {
            public string browseId { get; set; }
        }

        public class Endpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata37 commandMetadata { get; set; }
            public BrowseEndpoint9 browseEndpoint { get; set; }
        }

        /// <summary>
        /// Combines an icon name, a tooltip in runs, and a browse endpoint reached as
        /// endpoint.browseEndpoint.browseId.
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

        public class Icon6
        {
            public string iconType { get; set; }
        }

        public class Run29
        {
            public string text { get; set; }
        }

        public class PlaceholderText
        {
            public List<Run29> runs { get; set; }
        }

        /// <summary>
        /// Two language and domain strings plus two non-nullable bools that read false when unset.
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

        public class SearchEndpoint2
        {
            public string query { get; set; }
        }

        /// <summary>
        /// The outer class is named SearchEndpoint and also has a property named searchEndpoint, of
        /// type SearchEndpoint2. The query is reached as searchEndpoint.searchEndpoint.query from
        /// FusionSearchboxRenderer.
        /// </summary>
        public class SearchEndpoint
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata38 commandMetadata { get; set; }
            public SearchEndpoint2 searchEndpoint { get; set; }
        }

        /// <summary>
        /// Holds the icon, the placeholder runs, the config and the search endpoint as independent
        /// references.
        /// </summary>
        public class FusionSearchboxRenderer
        {
            public Icon6 icon { get; set; }
            public PlaceholderText placeholderText { get; set; }
            public Config config { get; set; }
            public string trackingParams { get; set; }
            public SearchEndpoint searchEndpoint { get; set; }
        }

        public class Searchbox
        {
            public FusionSearchboxRenderer fusionSearchboxRenderer { get; set; }
        }

        public class Icon7
        {
            public string iconType { get; set; }
        }

        public class WebCommandMetadata39
        {
            public string url { get; set; }
            public int rootVe { get; set; }
        }

        public class CommandMetadata39
        {
            public WebCommandMetadata39 webCommandMetadata { get; set; }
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

        public class UploadEndpoint
        {
            /// <summary>
            /// Non-nullable here, so an unset value reads false.
            /// </summary>
            public bool hack { get; set; }
        }

        public class NextEndpoint4
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata40 commandMetadata { get; set; }
            public UploadEndpoint uploadEndpoint { get; set; }
        }

        /// <summary>
        /// Chains to a follow-on endpoint through nextEndpoint.uploadEndpoint, so the sign-in
        /// target is two levels deep.
        /// </summary>
        public class SignInEndpoint5
        {
            public NextEndpoint4 nextEndpoint { get; set; }
            /// <summary>
            /// Nullable, unlike UploadEndpoint.hack, so null means "not given" while false is an
            /// explicit value.
            /// </summary>
            public bool? hack { get; set; }
            public string idamTag { get; set; }
        }

        public class NavigationEndpoint21
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata39 commandMetadata { get; set; }
            public SignInEndpoint5 signInEndpoint { get; set; }
        }

        public class Accessibility18
        {
            public string label { get; set; }
        }

        public class AccessibilityData26
        {
            public string label { get; set; }
        }

        public class AccessibilityData25
        {
            public AccessibilityData26 accessibilityData { get; set; }
        }

        public class Text16
        {
            public string simpleText { get; set; }
        }

        /// <summary>
        /// This type has navigationEndpoint, text and targetId, which ButtonRenderer9 lacks.
        /// isDisabled reads false when unset.
        /// </summary>
        public class ButtonRenderer8
        {
            public string style { get; set; }
            public string size { get; set; }
            public bool isDisabled { get; set; }
            public Icon7 icon { get; set; }
            public NavigationEndpoint21 navigationEndpoint { get; set; }
            public Accessibility18 accessibility { get; set; }
            public string tooltip { get; set; }
            public string trackingParams { get; set; }
            public AccessibilityData25 accessibilityData { get; set; }
            public Text16 text { get; set; }
            public string targetId { get; set; }
        }

        public class Icon8
        {
            public string iconType { get; set; }
        }

        public class Icon9
        {
            public string iconType { get; set; }
        }

        public class Run30
        {
            public string text { get; set; }
            /// <summary>
            /// Nullable, so a run that doesn't state it stays null rather than false.
            /// </summary>
            public bool? deemphasize { get; set; }
        }

        public class Title14
        {
            public List<Run30> runs { get; set; }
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
        /// target is a separate free string beside url.
        /// </summary>
        public class UrlEndpoint3
        {
            public string url { get; set; }
            public string target { get; set; }
        }

        public class SignalNavigationEndpoint
        {
            public string signal { get; set; }
        }

        /// <summary>
        /// Holds both urlEndpoint and signalNavigationEndpoint. Neither is required, so a reader
        /// checks which one is non-null.
        /// </summary>
        public class NavigationEndpoint22
        {
            public string clickTrackingParams { get; set; }
            public CommandMetadata41 commandMetadata { get; set; }
            public UrlEndpoint3 urlEndpoint { get; set; }
            public SignalNavigationEndpoint signalNavigationEndpoint { get; set; }
        }

        public class SecondaryIcon
        {
            public string iconType { get; set; }
        }

        public class WebCommandMetadata42
        {
            public string url { get; set; }
            public bool sendPost { get; set; }
        }

        public class CommandMetadata42
        {
            public WebCommandMetadata42 webCommandMetadata { get; set; }
        }

        public class Icon10
        {
            public string iconType { get; set; }
        }

        public class Accessibility19
        {
            public string label { get; set; }
        }

        public class AccessibilityData28
        {
            public string label { get; set; }
        }

        public class AccessibilityData27
        {
            public AccessibilityData28 accessibilityData { get; set; }
        }

        /// <summary>
        /// Has the same style, size and accessibility members as ButtonRenderer8 but no
        /// navigationEndpoint, text or targetId, so it can't be used where that type is expected.
        /// </summary>
        public class ButtonRenderer9
        {
            public string style { get; set; }
            public string size { get; set; }
            public bool isDisabled { get; set; }
            public Icon10 icon { get; set; }
            public Accessibility19 accessibility { get; set; }
            public string trackingParams { get; set; }
            public AccessibilityData27 accessibilityData { get; set; }
        }

        public class BackButton
        {
            public ButtonRenderer9 buttonRenderer { get; set; }
        }

        public class Run31
        {
            public string text { get; set; }
        }

        /// <summary>
        /// A title kept as a list of runs. A missing title is null, not an empty list.
        /// </summary>
        public class Title15
        {
            public List<Run31> runs { get; set; }
        }
    }
