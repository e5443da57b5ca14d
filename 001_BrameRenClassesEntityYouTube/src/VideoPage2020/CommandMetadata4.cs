/*
 * Declares plain data classes that mirror the nested JSON of a video watch page, with camelCase
 * property names that match the JSON keys so a name-based deserializer can fill them. Data runs
 * top-down: Results holds Results2, whose contents list holds Content entries carrying primary
 * info (title, views, actions, sentiment, date), secondary info (owner, description, metadata
 * rows) or an item section with continuation tokens. No class has methods or shared state; the
 * shape of the properties is the whole contract. Numbered suffixes keep apart objects found under
 * the same JSON key at different places, even where their fields coincide.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    /// <summary>
    /// Wraps the metadata of DefaultNavigationEndpoint; because it points at WebCommandMetadata4,
    /// it cannot stand in for the later CommandMetadata wrappers, whose inner types carry different
    /// fields.
    /// </summary>
    public class CommandMetadata4
    {
        public WebCommandMetadata4 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Title3, Content3 and Text3 share one simpleText field but are distinct types, so a helper
    /// written against one cannot accept the others without copying the string across.
    /// </summary>
    public class Title3
    {
        public string simpleText { get; set; }
    }

    public class Content3
    {
        public string simpleText { get; set; }
    }

    public class Text3
    {
        public string simpleText { get; set; }
    }

    /// <summary>
    /// rootVe is a non-nullable int with no initializer, so a JSON object lacking the key leaves it
    /// at 0, and a reader cannot tell absence from an explicit zero.
    /// </summary>
    public class WebCommandMetadata5
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata5
    {
        public WebCommandMetadata5 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Adds webPageType to the fields of WebCommandMetadata5; the url, webPageType and rootVe trio
    /// recurs in several numbered variants further down, each one a separate type.
    /// </summary>
    public class WebCommandMetadata6
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata6
    {
        public WebCommandMetadata6 webCommandMetadata { get; set; }
    }

    public class WatchEndpoint2
    {
        public string videoId { get; set; }
    }

    /// <summary>
    /// On this branch the target video sits at
    /// NavigationEndpoint4.signInEndpoint.nextEndpoint.watchEndpoint.videoId; every step is a
    /// reference left null when its key is absent, so a reader must check each level.
    /// </summary>
    public class NextEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata6 commandMetadata { get; set; }
        public WatchEndpoint2 watchEndpoint { get; set; }
    }

    public class SignInEndpoint2
    {
        public NextEndpoint nextEndpoint { get; set; }
        public string idamTag { get; set; }
    }

    /// <summary>
    /// Joins the url-and-rootVe metadata of CommandMetadata5 with a sign-in endpoint, and is
    /// reached through the button inside the modal of DefaultNavigationEndpoint.
    /// </summary>
    public class NavigationEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata5 commandMetadata { get; set; }
        public SignInEndpoint2 signInEndpoint { get; set; }
    }

    public class Button2
    {
        public ButtonRenderer2 buttonRenderer { get; set; }
    }

    /// <summary>
    /// A modal built from title and content texts plus one button; from DefaultNavigationEndpoint
    /// the path is modalEndpoint.modal.modalWithTitleAndButtonRenderer, so the button lies four
    /// references deep.
    /// </summary>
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
    /// Pairs CommandMetadata4 with a modal endpoint rather than a direct navigation target, so
    /// following it yields the modal's contents instead of a url.
    /// </summary>
    public class DefaultNavigationEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata4 commandMetadata { get; set; }
        public ModalEndpoint2 modalEndpoint { get; set; }
    }

    public class AccessibilityData4
    {
        public string label { get; set; }
    }

    /// <summary>
    /// The label lies one level deeper, in AccessibilityData4, so reading it means going through
    /// accessibilityData.label with a null check on the outer object first.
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
    /// Holds only the toggle button's id, nested one level down in ToggleButtonIdData.
    /// </summary>
    public class ToggleButtonSupportedData
    {
        public ToggleButtonIdData toggleButtonIdData { get; set; }
    }

    public class Run4
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Text kept as a list of runs; runs has no initializer, so it stays null, not empty, unless
    /// the JSON supplies the key.
    /// </summary>
    public class Text4
    {
        public List<Run4> runs { get; set; }
    }

    /// <summary>
    /// Unlike the url-only variants it also carries sendPost and apiUrl; sendPost is a bool and
    /// reads as false when the key is missing.
    /// </summary>
    public class WebCommandMetadata7
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
        public string apiUrl { get; set; }
    }

    public class CommandMetadata7
    {
        public WebCommandMetadata7 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Records only the panel's tracking string and whether a loading spinner shows; the panel's
    /// contents are not modelled.
    /// </summary>
    public class UnifiedSharePanelRenderer
    {
        public string trackingParams { get; set; }
        public bool showLoadingSpinner { get; set; }
    }

    public class Popup
    {
        public UnifiedSharePanelRenderer unifiedSharePanelRenderer { get; set; }
    }

    /// <summary>
    /// Each command holds one openPopupAction; the list in ShareEntityServiceEndpoint may therefore
    /// mix commands whose openPopupAction is null.
    /// </summary>
    public class Command
    {
        public OpenPopupAction openPopupAction { get; set; }
    }

    /// <summary>
    /// serializedShareEntity is kept as an opaque string, and nothing here parses or checks it.
    /// </summary>
    public class ShareEntityServiceEndpoint
    {
        public string serializedShareEntity { get; set; }
        public List<Command> commands { get; set; }
    }

    /// <summary>
    /// Ties the share endpoint to CommandMetadata7, so its sendPost and apiUrl travel alongside the
    /// serialized share entity.
    /// </summary>
    public class ServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata7 commandMetadata { get; set; }
        public ShareEntityServiceEndpoint shareEntityServiceEndpoint { get; set; }
    }

    public class Icon2
    {
        public string iconType { get; set; }
    }

    public class Accessibility4
    {
        public string label { get; set; }
    }

    /// <summary>
    /// Carries nothing but ignoreNavigation; a missing key and an explicit false both leave it
    /// false.
    /// </summary>
    public class WebCommandMetadata8
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata8
    {
        public WebCommandMetadata8 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// Title4, Content4 and Text5 repeat the simpleText-only shape of Title3 and its siblings, but
    /// for the modal reached from NavigationEndpoint5.
    /// </summary>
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

    public class WebCommandMetadata9
    {
        public string url { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata9
    {
        public WebCommandMetadata9 webCommandMetadata { get; set; }
    }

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

    public class WatchEndpoint3
    {
        public string videoId { get; set; }
    }

    /// <summary>
    /// Mirrors NextEndpoint, but through CommandMetadata10 and WatchEndpoint3, so code reading one
    /// branch's videoId cannot be reused on the other without duplicating it.
    /// </summary>
    public class NextEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata10 commandMetadata { get; set; }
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
        public CommandMetadata9 commandMetadata { get; set; }
        public SignInEndpoint3 signInEndpoint { get; set; }
    }

    /// <summary>
    /// Button2 refers to ButtonRenderer2 and this one to ButtonRenderer4, so the two modal branches
    /// expose different renderer types.
    /// </summary>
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

    /// <summary>
    /// Pairs the ignoreNavigation-only CommandMetadata8 with a modal endpoint, the same pattern as
    /// DefaultNavigationEndpoint but with different metadata.
    /// </summary>
    public class NavigationEndpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata8 commandMetadata { get; set; }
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
    /// The two renderer properties are independent: a reader tells which button kind it has by
    /// testing which is non-null, and nothing here stops both or neither being set.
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
    /// items and topLevelButtons are separate lists with no initializers, so either may be null
    /// while the other holds entries.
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
    /// The three percentages are plain ints with no range check, so any value in the JSON passes
    /// through unchanged; likeStatus and tooltip stay raw strings rather than enums.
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
    /// Reached as Results.results.contents[i].videoPrimaryInfoRenderer; dateText holds display text
    /// only, with no parsed date.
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
    /// The thumbnails list element type is Thumbnail2, distinct from the Thumbnail4 elements used
    /// by Thumbnail3 further down.
    /// </summary>
    public class Thumbnail
    {
        public List<Thumbnail2> thumbnails { get; set; }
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

    public class BrowseEndpoint
    {
        public string browseId { get; set; }
    }

    public class NavigationEndpoint7
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata11 commandMetadata { get; set; }
        public BrowseEndpoint browseEndpoint { get; set; }
    }

    /// <summary>
    /// A run that can carry its own browse link; runs without a link leave navigationEndpoint null.
    /// </summary>
    public class Run5
    {
        public string text { get; set; }
        public NavigationEndpoint7 navigationEndpoint { get; set; }
    }

    public class Title5
    {
        public List<Run5> runs { get; set; }
    }

    public class SubscriptionButton
    {
        public string type { get; set; }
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

    /// <summary>
    /// Extends BrowseEndpoint with canonicalBaseUrl; the two remain unrelated types despite the
    /// shared browseId.
    /// </summary>
    public class BrowseEndpoint2
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint8
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata12 commandMetadata { get; set; }
        public BrowseEndpoint2 browseEndpoint { get; set; }
    }

    public class Run6
    {
        public string text { get; set; }
    }

    public class SubscriberCountText
    {
        public List<Run6> runs { get; set; }
    }

    public class Icon3
    {
        public string iconType { get; set; }
    }

    public class Badge
    {
        public MetadataBadgeRenderer metadataBadgeRenderer { get; set; }
    }

    /// <summary>
    /// Gathers the owner's thumbnail, name runs, subscriber-count runs, navigation target and badge
    /// list; subscriptionButton records only a type string.
    /// </summary>
    public class VideoOwnerRenderer
    {
        public Thumbnail thumbnail { get; set; }
        public Title5 title { get; set; }
        public SubscriptionButton subscriptionButton { get; set; }
        public NavigationEndpoint8 navigationEndpoint { get; set; }
        public SubscriberCountText subscriberCountText { get; set; }
        public string trackingParams { get; set; }
        public List<Badge> badges { get; set; }
    }

    public class Owner
    {
        public VideoOwnerRenderer videoOwnerRenderer { get; set; }
    }

    public class Run7
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Description text as a list of Run7 entries, each holding one text fragment and no link.
    /// </summary>
    public class Description
    {
        public List<Run7> runs { get; set; }
    }

    public class Run8
    {
        public string text { get; set; }
    }

    public class Text6
    {
        public List<Run8> runs { get; set; }
    }

    public class WebCommandMetadata13
    {
        public bool ignoreNavigation { get; set; }
    }

    public class CommandMetadata13
    {
        public WebCommandMetadata13 webCommandMetadata { get; set; }
    }

    public class Title6
    {
        public string simpleText { get; set; }
    }

    public class Content5
    {
        public string simpleText { get; set; }
    }

    public class Text7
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

    public class WatchEndpoint4
    {
        public string videoId { get; set; }
    }

    public class NextEndpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata15 commandMetadata { get; set; }
        public WatchEndpoint4 watchEndpoint { get; set; }
    }

    /// <summary>
    /// Adds continueAction to the fields of the earlier sign-in endpoints; it is kept as a plain
    /// string.
    /// </summary>
    public class SignInEndpoint4
    {
        public NextEndpoint3 nextEndpoint { get; set; }
        public string continueAction { get; set; }
        public string idamTag { get; set; }
    }

    /// <summary>
    /// Reached from the button of the modal under NavigationEndpoint9, giving the path
    /// NavigationEndpoint9.modalEndpoint.modal.modalWithTitleAndButtonRenderer.button.buttonRenderer.
    /// </summary>
    public class NavigationEndpoint10
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata14 commandMetadata { get; set; }
        public SignInEndpoint4 signInEndpoint { get; set; }
    }

    public class Button4
    {
        public ButtonRenderer6 buttonRenderer { get; set; }
    }

    public class ModalWithTitleAndButtonRenderer4
    {
        public Title6 title { get; set; }
        public Content5 content { get; set; }
        public Button4 button { get; set; }
    }

    public class Modal4
    {
        public ModalWithTitleAndButtonRenderer4 modalWithTitleAndButtonRenderer { get; set; }
    }

    public class ModalEndpoint4
    {
        public Modal4 modal { get; set; }
    }

    public class NavigationEndpoint9
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata13 commandMetadata { get; set; }
        public ModalEndpoint4 modalEndpoint { get; set; }
    }

    /// <summary>
    /// Subscribe button wrapper pointing at ButtonRenderer5, a renderer type distinct from those
    /// used by the modal buttons.
    /// </summary>
    public class SubscribeButton
    {
        public ButtonRenderer5 buttonRenderer { get; set; }
    }

    public class Title7
    {
        public string simpleText { get; set; }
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

    public class BrowseEndpoint3
    {
        public string browseId { get; set; }
    }

    public class NavigationEndpoint11
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata16 commandMetadata { get; set; }
        public BrowseEndpoint3 browseEndpoint { get; set; }
    }

    public class Run9
    {
        public string text { get; set; }
        public NavigationEndpoint11 navigationEndpoint { get; set; }
    }

    /// <summary>
    /// A metadata row's contents is a list of these, and each is itself a list of runs, so a row's
    /// text sits two lists deep.
    /// </summary>
    public class Content6
    {
        public List<Run9> runs { get; set; }
    }

    /// <summary>
    /// One labelled row: title is a single simpleText while contents may hold several run lists.
    /// </summary>
    public class MetadataRowRenderer
    {
        public Title7 title { get; set; }
        public List<Content6> contents { get; set; }
        public string trackingParams { get; set; }
    }

    public class Row
    {
        public MetadataRowRenderer metadataRowRenderer { get; set; }
    }

    /// <summary>
    /// collapsedItemCount is an int read as given; nothing here compares it with the length of
    /// rows, and a missing key yields 0.
    /// </summary>
    public class MetadataRowContainerRenderer
    {
        public List<Row> rows { get; set; }
        public int collapsedItemCount { get; set; }
        public string trackingParams { get; set; }
    }

    public class MetadataRowContainer
    {
        public MetadataRowContainerRenderer metadataRowContainerRenderer { get; set; }
    }

    public class Run10
    {
        public string text { get; set; }
    }

    public class ShowMoreText
    {
        public List<Run10> runs { get; set; }
    }

    public class Run11
    {
        public string text { get; set; }
    }

    public class ShowLessText
    {
        public List<Run11> runs { get; set; }
    }

    /// <summary>
    /// Reached as contents[i].videoSecondaryInfoRenderer; defaultExpanded reads false and
    /// descriptionCollapsedLines reads 0 when their keys are absent.
    /// </summary>
    public class VideoSecondaryInfoRenderer
    {
        public Owner owner { get; set; }
        public Description description { get; set; }
        public SubscribeButton subscribeButton { get; set; }
        public MetadataRowContainer metadataRowContainer { get; set; }
        public ShowMoreText showMoreText { get; set; }
        public ShowLessText showLessText { get; set; }
        public string trackingParams { get; set; }
        public bool defaultExpanded { get; set; }
        public int descriptionCollapsedLines { get; set; }
    }

    public class Run12
    {
        public string text { get; set; }
    }

    public class Label
    {
        public List<Run12> runs { get; set; }
    }

    /// <summary>
    /// continuation is an opaque token string; label gives its display text as runs.
    /// </summary>
    public class NextContinuationData
    {
        public string continuation { get; set; }
        public string clickTrackingParams { get; set; }
        public Label label { get; set; }
    }

    public class Continuation
    {
        public NextContinuationData nextContinuationData { get; set; }
    }

    /// <summary>
    /// Holds continuations as a list, so an item section may carry none, one or several
    /// NextContinuationData entries.
    /// </summary>
    public class ItemSectionRenderer
    {
        public List<Continuation> continuations { get; set; }
        public string trackingParams { get; set; }
        public string sectionIdentifier { get; set; }
    }

    /// <summary>
    /// Any of the three renderers may be set on one entry; nothing enforces exactly one, so
    /// consumers test each property for null.
    /// </summary>
    public class Content
    {
        public VideoPrimaryInfoRenderer videoPrimaryInfoRenderer { get; set; }
        public VideoSecondaryInfoRenderer videoSecondaryInfoRenderer { get; set; }
        public ItemSectionRenderer itemSectionRenderer { get; set; }
    }

    /// <summary>
    /// The contents list is the ordered sequence of watch-page sections, kept in the order the JSON
    /// gives.
    /// </summary>
    public class Results2
    {
        public List<Content> contents { get; set; }
        public string trackingParams { get; set; }
    }

    /// <summary>
    /// Top-level wrapper; results.contents is the entry point for reading everything above.
    /// </summary>
    public class Results
    {
        public Results2 results { get; set; }
    }

    public class Title8
    {
        public string simpleText { get; set; }
    }

    public class Run13
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Toggle text as runs of Run13, a type separate from the other single-text run classes.
    /// </summary>
    public class ToggleDescription
    {
        public List<Run13> runs { get; set; }
    }

    public class InfoIcon
    {
        public string iconType { get; set; }
    }

    public class Run14
    {
        public string text { get; set; }
    }

    public class InfoText
    {
        public List<Run14> runs { get; set; }
    }

    /// <summary>
    /// Uses Thumbnail4 as its element type, so it does not share element types with Thumbnail.
    /// </summary>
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
    /// Carries both an accessible label and the visible simpleText; either may be null
    /// independently.
    /// </summary>
    public class Title9
    {
        public Accessibility6 accessibility { get; set; }
        public string simpleText { get; set; }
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

    public class BrowseEndpoint4
    {
        public string browseId { get; set; }
        public string canonicalBaseUrl { get; set; }
    }

    public class NavigationEndpoint12
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata17 commandMetadata { get; set; }
        public BrowseEndpoint4 browseEndpoint { get; set; }
    }

    /// <summary>
    /// Byline run with an optional browse link through NavigationEndpoint12, which adds
    /// canonicalBaseUrl to browseId.
    /// </summary>
    public class Run15
    {
        public string text { get; set; }
        public NavigationEndpoint12 navigationEndpoint { get; set; }
    }

    public class LongBylineText
    {
        public List<Run15> runs { get; set; }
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
    /// Length kept as display text and an accessibility label, both strings; no duration is parsed.
    /// </summary>
    public class LengthText
    {
        public Accessibility7 accessibility { get; set; }
        public string simpleText { get; set; }
    }

    public class WebCommandMetadata18
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata18
    {
        public WebCommandMetadata18 webCommandMetadata { get; set; }
    }

    /// <summary>
    /// nofollow is a bool, so it reads false when the key is missing.
    /// </summary>
    public class WatchEndpoint5
    {
        public string videoId { get; set; }
        public bool nofollow { get; set; }
    }

    public class NavigationEndpoint13
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata18 commandMetadata { get; set; }
        public WatchEndpoint5 watchEndpoint { get; set; }
    }

    /// <summary>
    /// Same three fields as WebCommandMetadata18, yet a separate type, so values from one must be
    /// copied field by field to be used where the other is expected.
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
}
