/*
 * Plain data classes with only public auto-properties and no logic, nested so that each object
 * points down to the next level: a CompactAutoplayRenderer holds Content7 entries, each wrapping a
 * CompactVideoRenderer, which in turn reaches bylines, badges, menus, overlays and thumbnails.
 * Nothing here fills, checks or links the objects, so any property that is not set stays null for
 * references and lists, false for bools and 0 for ints. Many classes share identical members and
 * differ only by a numeric suffix, and because they are separate types they cannot be assigned to
 * one another without copying each property. The property names are lower camelCase as written, so
 * any name-based mapping depends on that exact spelling.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    /// <summary>
    /// Holds two strings, both null until set; BrowseEndpoint6 and BrowseEndpoint7 have the same
    /// members yet are distinct types, so one cannot be passed where another is expected.
    /// </summary>
    public class BrowseEndpoint5
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    /// <summary>
    /// Groups tracking text, command metadata and a browse target, each of which may be null on its
    /// own, so reading browseEndpoint.browseId needs a null check at both steps.
    /// </summary>
    public class NavigationEndpoint14
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata19 commandMetadata { get; set; }
        public BrowseEndpoint5 browseEndpoint { get; set; }
    }

    /// <summary>
    /// One piece of text with an optional link; navigationEndpoint stays null for a run that
    /// carries none, while text may still be set.
    /// </summary>
    public class Run16
    {
        public string text { get; set; }
        public NavigationEndpoint14 navigationEndpoint { get; set; }
    }

    public class ShortBylineText
    {
        /// <summary>
        /// The list keeps element order, so joining each run's text in sequence turns runs "a" and
        /// "b" into "ab"; a null list and an empty list are different states and both need
        /// handling.
        /// </summary>
        public List<Run16> runs { get; set; }
    }

    /// <summary>
    /// All three members are unchecked strings; Badge2 wraps this type, while OwnerBadge and
    /// OwnerBadge2 wrap differently numbered renderer types.
    /// </summary>
    public class MetadataBadgeRenderer2
    {
        public string style { get; set; }
        public string label { get; set; }
        public string trackingParams { get; set; }
    }

    public class Badge2
    {
        public MetadataBadgeRenderer2 metadataBadgeRenderer { get; set; }
    }

    public class ChannelThumbnail
    {
        /// <summary>
        /// ChannelThumbnail and ChannelThumbnail2 have the same layout, but their lists hold
        /// different element types.
        /// </summary>
        public List<Thumbnail5> thumbnails { get; set; }
    }

    /// <summary>
    /// Icon4, Icon5, Icon6, Icon7, UntoggledIcon, ToggledIcon and their numbered twins all hold
    /// only an iconType string, alike in shape but not interchangeable as types.
    /// </summary>
    public class Icon4
    {
        public string iconType { get; set; }
    }

    public class OwnerBadge
    {
        public MetadataBadgeRenderer3 metadataBadgeRenderer { get; set; }
    }

    /// <summary>
    /// Holds its text as one simpleText string, unlike run-based classes such as Text8 that split
    /// text into a list.
    /// </summary>
    public class ShortViewCountText
    {
        public string simpleText { get; set; }
    }

    public class Run17
    {
        public string text { get; set; }
    }

    public class Text8
    {
        public List<Run17> runs { get; set; }
    }

    public class Icon5
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// sendPost is a bool, so an unset value reads as false, the same as an explicit false;
    /// WebCommandMetadata21 adds apiUrl to this shape.
    /// </summary>
    public class WebCommandMetadata20
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata20
    {
        public WebCommandMetadata20 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata21
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata21
    {
        public WebCommandMetadata21 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// The same three members appear again in CreatePlaylistServiceEndpoint2, 3 and 4; videoIds may
    /// be null or empty.
    /// </summary>
    public class CreatePlaylistServiceEndpoint
    {
        public List<string> videoIds { get; set; }
        public bool hack { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword params serve as a property name; reflection reports the
        /// name as params without the @, so renaming this property changes the name any serializer
        /// sees.
        /// </summary>
        public string @params { get; set; }
    }

    /// <summary>
    /// Pairs tracking text and the apiUrl-bearing CommandMetadata21 with the playlist-creation
    /// payload; each member may be null.
    /// </summary>
    public class OnCreateListCommand
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata21 commandMetadata { get; set; }
        public CreatePlaylistServiceEndpoint createPlaylistServiceEndpoint { get; set; }
    }

    public class Run18
    {
        public string text { get; set; }
    }

    public class ResponseText
    {
        public List<Run18> runs { get; set; }
    }

    /// <summary>
    /// The response text is a run list rather than a simpleText string, so reading it means walking
    /// responseText.runs.
    /// </summary>
    public class NotificationActionRenderer
    {
        public ResponseText responseText { get; set; }
        public string trackingParams { get; set; }
    }

    public class Popup2
    {
        public NotificationActionRenderer notificationActionRenderer { get; set; }
    }

    /// <summary>
    /// popupType is a free string beside the popup object; nothing here ties its value to what the
    /// popup holds.
    /// </summary>
    public class OpenPopupAction2
    {
        public Popup2 popup { get; set; }
        public string popupType { get; set; }
    }

    /// <summary>
    /// Inside this namespace the name Action resolves to this class before a System.Action brought
    /// in by a using directive, so a delegate there must be written as System.Action. Either
    /// property may be null, so an element can carry one, both or neither.
    /// </summary>
    public class Action
    {
        public AddToPlaylistCommand addToPlaylistCommand { get; set; }
        public OpenPopupAction2 openPopupAction { get; set; }
    }

    /// <summary>
    /// Pairs a signal string with an ordered list of Action entries; SignalServiceEndpoint2 and
    /// SignalServiceEndpoint4 have no signal member and hold different action types.
    /// </summary>
    public class SignalServiceEndpoint
    {
        public string signal { get; set; }
        public List<Action> actions { get; set; }
    }

    /// <summary>
    /// Every link from here to the actions can be null, and commandMetadata here is the two-member
    /// CommandMetadata20 without apiUrl.
    /// </summary>
    public class ServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata20 commandMetadata { get; set; }
        public SignalServiceEndpoint signalServiceEndpoint { get; set; }
    }

    public class MenuServiceItemRenderer
    {
        public Text8 text { get; set; }
        public Icon5 icon { get; set; }
        public ServiceEndpoint2 serviceEndpoint { get; set; }
        public string trackingParams { get; set; }
    }

    /// <summary>
    /// A menu item's actions are reached through
    /// menuServiceItemRenderer.serviceEndpoint.signalServiceEndpoint.actions, with a null check
    /// needed at each of those four steps.
    /// </summary>
    public class Item2
    {
        public MenuServiceItemRenderer menuServiceItemRenderer { get; set; }
    }

    public class AccessibilityData10
    {
        public string label { get; set; }
    }

    public class Accessibility8
    {
        public AccessibilityData10 accessibilityData { get; set; }
    }

    /// <summary>
    /// Holds the menu items in list order; MenuRenderer3 has the same members plus targetId.
    /// </summary>
    public class MenuRenderer2
    {
        public List<Item2> items { get; set; }
        public string trackingParams { get; set; }
        public Accessibility8 accessibility { get; set; }
    }

    public class Menu
    {
        public MenuRenderer2 menuRenderer { get; set; }
    }

    public class AccessibilityData11
    {
        public string label { get; set; }
    }

    public class Accessibility9
    {
        public AccessibilityData11 accessibilityData { get; set; }
    }

    /// <summary>
    /// Carries both a spoken label, under accessibility.accessibilityData.label, and a display
    /// string in simpleText; either can be set without the other.
    /// </summary>
    public class Text9
    {
        public Accessibility9 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// style is a plain string; no set of allowed values is enforced here.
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
        public string apiUrl { get; set; }
    }

    public class CommandMetadata22
    {
        public WebCommandMetadata22 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// The untoggled playlist edit uses these entries with addedVideoId, while the toggled edit
    /// uses Action4 with removedVideoId; both also carry an action string.
    /// </summary>
    public class Action2
    {
        public string addedVideoId { get; set; }
        public string action { get; set; }
    }

    /// <summary>
    /// Names one playlist and lists edits to it; PlaylistEditEndpoint2 has the same layout but
    /// Action4 elements, so the two lists cannot be swapped.
    /// </summary>
    public class PlaylistEditEndpoint
    {
        public string playlistId { get; set; }
        public List<Action2> actions { get; set; }
    }

    public class WebCommandMetadata23
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata23
    {
        public WebCommandMetadata23 webCommandMetadata { get; set; }
    }

    public class CreatePlaylistServiceEndpoint2
    {
        public List<string> videoIds { get; set; }
        public bool hack { get; set; }
        public string @params { get; set; }
    }

    public class OnCreateListCommand2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata23 commandMetadata { get; set; }
        public CreatePlaylistServiceEndpoint2 createPlaylistServiceEndpoint { get; set; }
    }

    /// <summary>
    /// Has both a single videoId and a videoIds list; nothing here requires them to agree, and
    /// either may be null while the other is set. The two bools read false when unset.
    /// </summary>
    public class AddToPlaylistCommand2
    {
        public bool openMiniplayer { get; set; }
        public bool openListPanel { get; set; }
        public string videoId { get; set; }
        public string listType { get; set; }
        public OnCreateListCommand2 onCreateListCommand { get; set; }
        public List<string> videoIds { get; set; }
    }

    public class Action3
    {
        public AddToPlaylistCommand2 addToPlaylistCommand { get; set; }
    }

    public class SignalServiceEndpoint2
    {
        public List<Action3> actions { get; set; }
    }

    /// <summary>
    /// All members are independent nullable references, so this can hold a playlist edit, a signal
    /// endpoint, both or neither, and readers must check which is present; ToggledServiceEndpoint
    /// has only the playlist edit.
    /// </summary>
    public class UntoggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata22 commandMetadata { get; set; }
        public PlaylistEditEndpoint playlistEditEndpoint { get; set; }
        public SignalServiceEndpoint2 signalServiceEndpoint { get; set; }
    }

    public class WebCommandMetadata24
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata24
    {
        public WebCommandMetadata24 webCommandMetadata { get; set; }
    }

    public class Action4
    {
        public string action { get; set; }
        public string removedVideoId { get; set; }
    }

    public class PlaylistEditEndpoint2
    {
        public string playlistId { get; set; }
        public List<Action4> actions { get; set; }
    }

    /// <summary>
    /// Its commandMetadata uses CommandMetadata24, whose inner metadata has the same three members
    /// as CommandMetadata22's but is a different type.
    /// </summary>
    public class ToggledServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata24 commandMetadata { get; set; }
        public PlaylistEditEndpoint2 playlistEditEndpoint { get; set; }
    }

    public class AccessibilityData12
    {
        public string label { get; set; }
    }

    public class UntoggledAccessibility
    {
        public AccessibilityData12 accessibilityData { get; set; }
    }

    public class AccessibilityData13
    {
        public string label { get; set; }
    }

    public class ToggledAccessibility
    {
        public AccessibilityData13 accessibilityData { get; set; }
    }

    public class Run19
    {
        public string text { get; set; }
    }

    public class Text10
    {
        public List<Run19> runs { get; set; }
    }

    /// <summary>
    /// Its only member is run-based text, unlike ThumbnailOverlayTimeStatusRenderer, which pairs a
    /// simpleText-based Text9 with a style.
    /// </summary>
    public class ThumbnailOverlayNowPlayingRenderer
    {
        public Text10 text { get; set; }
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
    /// logAsMovingThumbnail reads false when unset, so an absent value and an explicit false look
    /// the same.
    /// </summary>
    public class MovingThumbnailDetails
    {
        public List<Thumbnail6> thumbnails { get; set; }
        public bool logAsMovingThumbnail { get; set; }
    }

    public class RichThumbnail
    {
        public MovingThumbnailRenderer movingThumbnailRenderer { get; set; }
    }

    /// <summary>
    /// Central record for one video entry: videoId is a plain string and every other member is a
    /// nested object or list that starts null. It has two byline members of different types,
    /// longBylineText and shortBylineText, and two view-count members, viewCountText and
    /// shortViewCountText, which can be set at once.
    /// </summary>
    public class CompactVideoRenderer
    {
        public string videoId { get; set; }
        public Thumbnail3 thumbnail { get; set; }
        public Title9 title { get; set; }
        public LongBylineText longBylineText { get; set; }
        public ViewCountText viewCountText { get; set; }
        public LengthText lengthText { get; set; }
        public NavigationEndpoint13 navigationEndpoint { get; set; }
        public ShortBylineText shortBylineText { get; set; }
        /// <summary>
        /// badges and ownerBadges are separate lists of differently shaped wrappers; either may be
        /// null or empty.
        /// </summary>
        public List<Badge2> badges { get; set; }
        public ChannelThumbnail channelThumbnail { get; set; }
        public List<OwnerBadge> ownerBadges { get; set; }
        public string trackingParams { get; set; }
        public ShortViewCountText shortViewCountText { get; set; }
        public Menu menu { get; set; }
        public List<ThumbnailOverlay> thumbnailOverlays { get; set; }
        public Accessibility10 accessibility { get; set; }
        public RichThumbnail richThumbnail { get; set; }
    }

    /// <summary>
    /// Wraps one CompactVideoRenderer, so each element of CompactAutoplayRenderer.contents reaches
    /// its video through compactVideoRenderer.
    /// </summary>
    public class Content7
    {
        public CompactVideoRenderer compactVideoRenderer { get; set; }
    }

    /// <summary>
    /// Reading the first video id goes through contents[0].compactVideoRenderer.videoId; contents
    /// may be null or empty, and indexing [0] on an empty List throws ArgumentOutOfRangeException,
    /// so check Count first.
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

    public class Thumbnail7
    {
        public List<Thumbnail8> thumbnails { get; set; }
    }

    public class AccessibilityData15
    {
        public string label { get; set; }
    }

    public class Accessibility11
    {
        public AccessibilityData15 accessibilityData { get; set; }
    }

    public class Title10
    {
        public Accessibility11 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    /// <summary>
    /// rootVe is an int, so it reads 0 when unset and holds only 32-bit signed values; webPageType
    /// is an unchecked string.
    /// </summary>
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

    public class BrowseEndpoint6
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    /// <summary>
    /// Same three-part layout as NavigationEndpoint14 and NavigationEndpoint17, but each has its
    /// own numbered metadata and browse types.
    /// </summary>
    public class NavigationEndpoint15
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata25 commandMetadata { get; set; }
        public BrowseEndpoint6 browseEndpoint { get; set; }
    }

    public class Run20
    {
        public string text { get; set; }
        public NavigationEndpoint15 navigationEndpoint { get; set; }
    }

    public class LongBylineText2
    {
        public List<Run20> runs { get; set; }
    }

    public class ViewCountText2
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

    /// <summary>
    /// Like Text9, pairs an accessibility label with a simpleText display string.
    /// </summary>
    public class LengthText2
    {
        public Accessibility12 accessibility { get; set; }
        public string simpleText { get; set; }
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

    /// <summary>
    /// Pairs a video id with a nofollow flag that reads false when unset.
    /// </summary>
    public class WatchEndpoint6
    {
        public string videoId { get; set; }
        public bool nofollow { get; set; }
    }

    /// <summary>
    /// Unlike NavigationEndpoint15 and NavigationEndpoint17, which lead to a browseEndpoint, this
    /// one leads to a watchEndpoint carrying a video id.
    /// </summary>
    public class NavigationEndpoint16
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata26 commandMetadata { get; set; }
        public WatchEndpoint6 watchEndpoint { get; set; }
    }

    public class WebCommandMetadata27
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata27
    {
        public WebCommandMetadata27 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint7
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint17
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata27 commandMetadata { get; set; }
        public BrowseEndpoint7 browseEndpoint { get; set; }
    }

    public class Run21
    {
        public string text { get; set; }
        public NavigationEndpoint17 navigationEndpoint { get; set; }
    }

    /// <summary>
    /// Same layout as ShortBylineText, but its Run21 elements link through NavigationEndpoint17
    /// instead of NavigationEndpoint14.
    /// </summary>
    public class ShortBylineText2
    {
        public List<Run21> runs { get; set; }
    }

    public class ChannelThumbnail2
    {
        public List<Thumbnail9> thumbnails { get; set; }
    }

    public class Icon6
    {
        public string iconType { get; set; }
    }

    public class OwnerBadge2
    {
        public MetadataBadgeRenderer4 metadataBadgeRenderer { get; set; }
    }

    public class ShortViewCountText2
    {
        public string simpleText { get; set; }
    }

    public class Run22
    {
        public string text { get; set; }
    }

    public class Text11
    {
        public List<Run22> runs { get; set; }
    }

    public class Icon7
    {
        public string iconType { get; set; }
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

    public class WebCommandMetadata29
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata29
    {
        public WebCommandMetadata29 webCommandMetadata { get; set; }
    }

    public class CreatePlaylistServiceEndpoint3
    {
        public List<string> videoIds { get; set; }
        public bool hack { get; set; }
        public string @params { get; set; }
    }

    public class OnCreateListCommand3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata29 commandMetadata { get; set; }
        public CreatePlaylistServiceEndpoint3 createPlaylistServiceEndpoint { get; set; }
    }

    /// <summary>
    /// Same members as AddToPlaylistCommand2 and AddToPlaylistCommand4, each using its own numbered
    /// OnCreateListCommand type.
    /// </summary>
    public class AddToPlaylistCommand3
    {
        public bool openMiniplayer { get; set; }
        public bool openListPanel { get; set; }
        public string videoId { get; set; }
        public string listType { get; set; }
        public OnCreateListCommand3 onCreateListCommand { get; set; }
        public List<string> videoIds { get; set; }
    }

    public class Run23
    {
        public string text { get; set; }
    }

    public class ResponseText2
    {
        public List<Run23> runs { get; set; }
    }

    public class NotificationActionRenderer2
    {
        public ResponseText2 responseText { get; set; }
        public string trackingParams { get; set; }
    }

    public class Popup3
    {
        public NotificationActionRenderer2 notificationActionRenderer { get; set; }
    }

    public class OpenPopupAction3
    {
        public Popup3 popup { get; set; }
        public string popupType { get; set; }
    }

    /// <summary>
    /// Shaped like Action: an optional add-to-playlist command and an optional popup, either or
    /// both of which may be null.
    /// </summary>
    public class Action5
    {
        public AddToPlaylistCommand3 addToPlaylistCommand { get; set; }
        public OpenPopupAction3 openPopupAction { get; set; }
    }

    public class SignalServiceEndpoint3
    {
        public string signal { get; set; }
        public List<Action5> actions { get; set; }
    }

    public class ServiceEndpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata28 commandMetadata { get; set; }
        public SignalServiceEndpoint3 signalServiceEndpoint { get; set; }
    }

    public class MenuServiceItemRenderer2
    {
        public Text11 text { get; set; }
        public Icon7 icon { get; set; }
        public ServiceEndpoint3 serviceEndpoint { get; set; }
        public string trackingParams { get; set; }
    }

    public class Item3
    {
        public MenuServiceItemRenderer2 menuServiceItemRenderer { get; set; }
    }

    public class AccessibilityData17
    {
        public string label { get; set; }
    }

    public class Accessibility13
    {
        public AccessibilityData17 accessibilityData { get; set; }
    }

    /// <summary>
    /// targetId is the only member that MenuRenderer2 lacks; it is a string and may be null.
    /// </summary>
    public class MenuRenderer3
    {
        public List<Item3> items { get; set; }
        public string trackingParams { get; set; }
        public Accessibility13 accessibility { get; set; }
        public string targetId { get; set; }
    }

    public class Menu2
    {
        public MenuRenderer3 menuRenderer { get; set; }
    }

    public class AccessibilityData18
    {
        public string label { get; set; }
    }

    public class Accessibility14
    {
        public AccessibilityData18 accessibilityData { get; set; }
    }

    public class Text12
    {
        public Accessibility14 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class ThumbnailOverlayTimeStatusRenderer2
    {
        public Text12 text { get; set; }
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

    public class WebCommandMetadata30
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata30
    {
        public WebCommandMetadata30 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Same shape as Action2: an added video id and an action string for a playlist edit.
    /// </summary>
    public class Action6
    {
        public string addedVideoId { get; set; }
        public string action { get; set; }
    }

    public class PlaylistEditEndpoint3
    {
        public string playlistId { get; set; }
        public List<Action6> actions { get; set; }
    }

    public class WebCommandMetadata31
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata31
    {
        public WebCommandMetadata31 webCommandMetadata { get; set; }
    }

    public class CreatePlaylistServiceEndpoint4
    {
        public List<string> videoIds { get; set; }
        public bool hack { get; set; }
        public string @params { get; set; }
    }

    public class OnCreateListCommand4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata31 commandMetadata { get; set; }
        public CreatePlaylistServiceEndpoint4 createPlaylistServiceEndpoint { get; set; }
    }

    public class AddToPlaylistCommand4
    {
        public bool openMiniplayer { get; set; }
        public bool openListPanel { get; set; }
        public string videoId { get; set; }
        public string listType { get; set; }
        public OnCreateListCommand4 onCreateListCommand { get; set; }
        public List<string> videoIds { get; set; }
    }

    public class Action7
    {
        public AddToPlaylistCommand4 addToPlaylistCommand { get; set; }
    }

    public class SignalServiceEndpoint4
    {
        public List<Action7> actions { get; set; }
    }

    /// <summary>
    /// Same four members as UntoggledServiceEndpoint, using CommandMetadata30,
    /// PlaylistEditEndpoint3 and SignalServiceEndpoint4 in place of CommandMetadata22,
    /// PlaylistEditEndpoint and SignalServiceEndpoint2; here too a playlist edit and a signal
    /// endpoint may both be present.
    /// </summary>
    public class UntoggledServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata30 commandMetadata { get; set; }
        public PlaylistEditEndpoint3 playlistEditEndpoint { get; set; }
        public SignalServiceEndpoint4 signalServiceEndpoint { get; set; }
    }
}
