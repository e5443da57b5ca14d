/*
 * Declares plain property-bag classes, with no methods or logic, that link through their
 * properties into a tree describing parts of a channel page. The tree covers navigation endpoints
 * with command metadata, avatar and banner images, and header links. It also covers a subscribe
 * button next to a modal whose button leads to a sign-in endpoint, subscriber count text, a topbar
 * with logo and search box, and accessibility labels. Wrapper classes such as Header, Metadata,
 * Logo and Searchbox hold a single property whose name and type select the nested renderer.
 * Numbered suffixes keep apart classes with the same shape at different places in the tree, so
 * WebThumbnailDetailsExtensionData2 through 5 are distinct types despite identical members. No
 * property is initialized, so every list and nested object starts out null and readers must check
 * each level before descending.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.ListPage
{
    /// <summary>
    /// Holds the target of a command: a url string, a webPageType string and an integer rootVe,
    /// which reads as 0 whenever it has not been assigned.
    /// </summary>
    public class WebCommandMetadata10
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata10
    {
        public WebCommandMetadata10 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint6
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    /// <summary>
    /// Combines a click-tracking string, command metadata and a BrowseEndpoint6 that names the
    /// browse target by browseId and canonicalBaseUrl; reaching the url takes the path
    /// commandMetadata.webCommandMetadata.url, with a null check at each step.
    /// </summary>
    public class NavigationEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata10 commandMetadata { get; set; }
        public BrowseEndpoint6 browseEndpoint { get; set; }
    }

    public class WebThumbnailDetailsExtensionData2
    {
        public bool isPreloaded { get; set; }
    }

    /// <summary>
    /// Unlike Avatar2, which carries only thumbnails, this avatar also carries extension data whose
    /// isPreloaded flag is false when unset.
    /// </summary>
    public class Avatar
    {
        public List<Thumbnail3> thumbnails { get; set; }
        public WebThumbnailDetailsExtensionData2 webThumbnailDetailsExtensionData { get; set; }
    }

    public class WebThumbnailDetailsExtensionData3
    {
        public bool isPreloaded { get; set; }
    }

    public class Banner
    {
        public List<Thumbnail4> thumbnails { get; set; }
        public WebThumbnailDetailsExtensionData3 webThumbnailDetailsExtensionData { get; set; }
    }

    public class WebCommandMetadata11
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata11
    {
        public WebCommandMetadata11 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Same outer shape as NavigationEndpoint4 but ends in a UrlEndpoint instead of a browse
    /// endpoint, so code typed to read one kind of endpoint does not accept the other.
    /// </summary>
    public class NavigationEndpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata11 commandMetadata { get; set; }
        public UrlEndpoint urlEndpoint { get; set; }
    }

    public class Thumbnail5
    {
        public string url { get; set; }
    }

    public class Icon2
    {
        public List<Thumbnail5> thumbnails { get; set; }
    }

    public class Title2
    {
        public string simpleText { get; set; }
    }

    /// <summary>
    /// PrimaryLink and SecondaryLink have the same members but use separate numbered types all the
    /// way down (NavigationEndpoint5 versus 6, Icon2 versus 3, Title2 versus 3), so a helper
    /// written for one does not accept the other.
    /// </summary>
    public class PrimaryLink
    {
        public NavigationEndpoint5 navigationEndpoint { get; set; }
        public Icon2 icon { get; set; }
        public Title2 title { get; set; }
    }

    public class WebCommandMetadata12
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata12
    {
        public WebCommandMetadata12 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Adds a target string and a nofollow flag, false unless set, to the url; UrlEndpoint3 further
    /// down has url and target but no nofollow.
    /// </summary>
    public class UrlEndpoint2
    {
        public string url { get; set; }
        public string target { get; set; }
        public bool nofollow { get; set; }
    }

    public class NavigationEndpoint6
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata12 commandMetadata { get; set; }
        public UrlEndpoint2 urlEndpoint { get; set; }
    }

    public class Thumbnail6
    {
        public string url { get; set; }
    }

    public class Icon3
    {
        public List<Thumbnail6> thumbnails { get; set; }
    }

    public class Title3
    {
        public string simpleText { get; set; }
    }

    public class SecondaryLink
    {
        public NavigationEndpoint6 navigationEndpoint { get; set; }
        public Icon3 icon { get; set; }
        public Title3 title { get; set; }
    }

    /// <summary>
    /// Groups the primary and secondary header link lists; hack is a non-nullable bool, so an
    /// absent value and an explicit false look the same here, unlike the nullable hack on
    /// SignInEndpoint2.
    /// </summary>
    public class ChannelHeaderLinksRenderer
    {
        public List<PrimaryLink> primaryLinks { get; set; }
        public List<SecondaryLink> secondaryLinks { get; set; }
        public bool hack { get; set; }
    }

    public class HeaderLinks
    {
        public ChannelHeaderLinksRenderer channelHeaderLinksRenderer { get; set; }
    }

    public class Text4
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata13
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata13
    {
        public WebCommandMetadata13 webCommandMetadata { get; set; }
    }

    public class Title4
    {
        public string simpleText { get; set; }
    }

    public class Content4
    {
        public string simpleText { get; set; }
    }

    public class Text5
    {
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata14
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata14
    {
        public WebCommandMetadata14 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata15
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata15
    {
        public WebCommandMetadata15 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint7
    {
        public string browseId { get; set; }
        public string @params { get; set; }
    }

    public class NextEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata15 commandMetadata { get; set; }
        public BrowseEndpoint7 browseEndpoint { get; set; }
    }

    /// <summary>
    /// Holds nextEndpoint, which wraps a BrowseEndpoint7 with browseId and params, plus
    /// continueAction and idamTag strings; NavigationEndpoint8 reaches it through its
    /// signInEndpoint property.
    /// </summary>
    public class SignInEndpoint
    {
        public NextEndpoint nextEndpoint { get; set; }
        public string continueAction { get; set; }
        public string idamTag { get; set; }
    }

    public class NavigationEndpoint8
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata14 commandMetadata { get; set; }
        public SignInEndpoint signInEndpoint { get; set; }
    }

    public class Button
    {
        public ButtonRenderer3 buttonRenderer { get; set; }
    }

    /// <summary>
    /// Reached by the chain
    /// NavigationEndpoint7.modalEndpoint.modal.modalWithTitleAndButtonRenderer, it bundles a title,
    /// a content text and a Button that wraps ButtonRenderer3.
    /// </summary>
    public class ModalWithTitleAndButtonRenderer
    {
        public Title4 title { get; set; }
        public Content4 content { get; set; }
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

    public class NavigationEndpoint7
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata13 commandMetadata { get; set; }
        public ModalEndpoint modalEndpoint { get; set; }
    }

    /// <summary>
    /// Wraps ButtonRenderer2 while the modal's Button wraps ButtonRenderer3, so the two buttons are
    /// separate types even though both expose a buttonRenderer property.
    /// </summary>
    public class SubscribeButton
    {
        public ButtonRenderer2 buttonRenderer { get; set; }
    }

    public class VisitTracking
    {
        public string remarketingPing { get; set; }
    }

    public class Run2
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Holds the count as a list of Run2 text pieces rather than a single simpleText string, so
    /// reading it as one string means concatenating each run's text in list order; a null list has
    /// nothing to read.
    /// </summary>
    public class SubscriberCountText
    {
        public List<Run2> runs { get; set; }
    }

    public class WebThumbnailDetailsExtensionData4
    {
        public bool isPreloaded { get; set; }
    }

    public class TvBanner
    {
        public List<Thumbnail7> thumbnails { get; set; }
        public WebThumbnailDetailsExtensionData4 webThumbnailDetailsExtensionData { get; set; }
    }

    public class WebThumbnailDetailsExtensionData5
    {
        public bool isPreloaded { get; set; }
    }

    public class MobileBanner
    {
        public List<Thumbnail8> thumbnails { get; set; }
        public WebThumbnailDetailsExtensionData5 webThumbnailDetailsExtensionData { get; set; }
    }

    /// <summary>
    /// Like the other single-property wrappers, adds one level of nesting: the tabbed header data
    /// sits at header.c4TabbedHeaderRenderer, not on Header itself.
    /// </summary>
    public class Header
    {
        public C4TabbedHeaderRenderer c4TabbedHeaderRenderer { get; set; }
    }

    public class Avatar2
    {
        public List<Thumbnail9> thumbnails { get; set; }
    }

    public class Metadata
    {
        public ChannelMetadataRenderer channelMetadataRenderer { get; set; }
    }

    public class IconImage
    {
        public string iconType { get; set; }
    }

    public class Run3
    {
        public string text { get; set; }
    }

    public class TooltipText
    {
        public List<Run3> runs { get; set; }
    }

    public class WebCommandMetadata16
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata16
    {
        public WebCommandMetadata16 webCommandMetadata { get; set; }
    }

    public class BrowseEndpoint8
    {
        public string browseId { get; set; }
    }

    /// <summary>
    /// Pairs command metadata with a BrowseEndpoint8 that has only a browseId, unlike
    /// BrowseEndpoint6 and 7, which add canonicalBaseUrl or params.
    /// </summary>
    public class Endpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata16 commandMetadata { get; set; }
        public BrowseEndpoint8 browseEndpoint { get; set; }
    }

    public class Logo
    {
        public TopbarLogoRenderer topbarLogoRenderer { get; set; }
    }

    public class Icon4
    {
        public string iconType { get; set; }
    }

    public class Run4
    {
        public string text { get; set; }
    }

    public class PlaceholderText
    {
        public List<Run4> runs { get; set; }
    }

    public class Config
    {
        public WebSearchboxConfig webSearchboxConfig { get; set; }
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

    /// <summary>
    /// The query string lives one level down: the searchEndpoint property of a SearchEndpoint holds
    /// a SearchEndpoint2, so the text is read through searchEndpoint.query on that object.
    /// </summary>
    public class SearchEndpoint2
    {
        public string query { get; set; }
    }

    public class SearchEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata17 commandMetadata { get; set; }
        public SearchEndpoint2 searchEndpoint { get; set; }
    }

    public class Searchbox
    {
        public FusionSearchboxRenderer fusionSearchboxRenderer { get; set; }
    }

    public class Icon5
    {
        public string iconType { get; set; }
    }

    public class WebCommandMetadata18
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata18
    {
        public WebCommandMetadata18 webCommandMetadata { get; set; }
    }

    public class WebCommandMetadata19
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata19
    {
        public WebCommandMetadata19 webCommandMetadata { get; set; }
    }

    public class UploadEndpoint
    {
        public bool hack { get; set; }
    }

    /// <summary>
    /// Ends in an UploadEndpoint whose only member is a hack flag, so the only url this endpoint
    /// carries is commandMetadata.webCommandMetadata.url.
    /// </summary>
    public class NextEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata19 commandMetadata { get; set; }
        public UploadEndpoint uploadEndpoint { get; set; }
    }

    /// <summary>
    /// hack is bool? here, so a missing value stays null and can be told apart from false, unlike
    /// the bool hack on ChannelHeaderLinksRenderer and UploadEndpoint.
    /// </summary>
    public class SignInEndpoint2
    {
        public NextEndpoint2 nextEndpoint { get; set; }
        public bool? hack { get; set; }
        public string idamTag { get; set; }
    }

    public class NavigationEndpoint9
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata18 commandMetadata { get; set; }
        public SignInEndpoint2 signInEndpoint { get; set; }
    }

    /// <summary>
    /// Keeps label directly, while AccessibilityData6 nests it one level deeper in
    /// AccessibilityData7, so the label is read as label in one place and accessibilityData.label
    /// in the other.
    /// </summary>
    public class Accessibility4
    {
        public string label { get; set; }
    }

    public class AccessibilityData7
    {
        public string label { get; set; }
    }

    public class AccessibilityData6
    {
        public AccessibilityData7 accessibilityData { get; set; }
    }

    public class Text6
    {
        public string simpleText { get; set; }
    }

    public class Icon6
    {
        public string iconType { get; set; }
    }

    public class Icon7
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// deemphasize is a nullable bool, so a run with no value reads as null rather than false, and
    /// each run in Title5.runs can differ.
    /// </summary>
    public class Run5
    {
        public string text { get; set; }
        public bool? deemphasize { get; set; }
    }

    public class Title5
    {
        public List<Run5> runs { get; set; }
    }



    public class WebCommandMetadata20
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata20
    {
        public WebCommandMetadata20 webCommandMetadata { get; set; }
    }

    public class UrlEndpoint3
    {
        public string url { get; set; }
        public string target { get; set; }
    }

    /// <summary>
    /// Carries only a signal string, with no url or command metadata.
    /// </summary>
    public class SignalNavigationEndpoint
    {
        public string signal { get; set; }
    }
}
