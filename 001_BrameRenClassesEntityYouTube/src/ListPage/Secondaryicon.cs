/*
 * Plain data classes, made only of public auto-properties, that mirror nested keyed objects for
 * menu links, theme toggles, topbar buttons, a hotkey dialog and back, forward and skip buttons;
 * no class has logic, constructors or validation. A consumer walks from an outer holder such as
 * TopbarButton, Item2 or HotkeyDialog down through single-property wrappers to the leaf strings
 * and flags. It needs a null check at each step, because any unset reference or list stays null
 * and any unset bool stays false. Many classes differ only by a numeric suffix yet share the same
 * shape; as separate types they cannot be assigned to one another even where every property
 * matches.
 */
namespace BrameRen.Classes.Entity.YouTube.ListPage
{
    /// <summary>
    /// Navigation target of a CompactLinkRenderer: a tracking string plus commandMetadata and two
    /// endpoint variants, urlEndpoint and signalNavigationEndpoint, neither of which is required,
    /// so callers test both for null.
    /// </summary>
    public class NavigationEndpoint10
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata20 commandMetadata { get; set; }
        public UrlEndpoint3 urlEndpoint { get; set; }
        public SignalNavigationEndpoint signalNavigationEndpoint { get; set; }
    }

    /// <summary>
    /// Names an icon only by its iconType string; CompactLinkRenderer uses this type while
    /// ToggleThemeCompactLinkRenderer uses the identically shaped SecondaryIcon2.
    /// </summary>
    public class SecondaryIcon
    {
        public string iconType { get; set; }
    }

    /// <summary>
    /// An unset sendPost reads as false, so readers cannot tell an absent flag from an explicit
    /// false; WebCommandMetadata22 through 25 behave the same way.
    /// </summary>
    public class WebCommandMetadata21
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    /// <summary>
    /// Wrapper that places the url and sendPost pair one level down, under webCommandMetadata, as
    /// ServiceEndpoint expects.
    /// </summary>
    public class CommandMetadata21
    {
        public WebCommandMetadata21 webCommandMetadata { get; set; }
    }

    public class Icon8
    {
        public string iconType { get; set; }
    }

    public class Accessibility5
    {
        public string label { get; set; }
    }

    public class AccessibilityData9
    {
        public string label { get; set; }
    }

    /// <summary>
    /// Two-level wrapper: the label sits at accessibilityData.label, so reading it takes a null
    /// check on each level.
    /// </summary>
    public class AccessibilityData8
    {
        public AccessibilityData9 accessibilityData { get; set; }
    }

    /// <summary>
    /// Back button of SimpleMenuHeaderRenderer, held through a ButtonRenderer5.
    /// </summary>
    public class BackButton
    {
        public ButtonRenderer5 buttonRenderer { get; set; }
    }

    public class Run6
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Title stored as a list of Run6 text pieces rather than one string; the list is null when
    /// unset, not empty, so a loop over runs needs a guard first.
    /// </summary>
    public class Title6
    {
        public System.Collections.Generic.List<Run6> runs { get; set; }
    }

    /// <summary>
    /// Header of a MultiPageMenuRenderer2, reached through Header2.header; it pairs a back button
    /// with a runs-based title.
    /// </summary>
    public class SimpleMenuHeaderRenderer
    {
        public BackButton backButton { get; set; }
        public Title6 title { get; set; }
    }

    public class Header2
    {
        public SimpleMenuHeaderRenderer simpleMenuHeaderRenderer { get; set; }
    }

    /// <summary>
    /// Three values carried verbatim; nothing in these classes reads or checks hack, page or
    /// inlined.
    /// </summary>
    public class WebMultiPageMenuSectionRendererExtension
    {
        public bool hack { get; set; }
        public string page { get; set; }
        public bool inlined { get; set; }
    }

    public class MultiPageMenuSectionRenderer2
    {
        public string trackingParams { get; set; }
        public WebMultiPageMenuSectionRendererExtension webMultiPageMenuSectionRendererExtension { get; set; }
    }

    public class Run7
    {
        public string text { get; set; }
    }

    public class DescriptionLine
    {
        public System.Collections.Generic.List<Run7> runs { get; set; }
    }

    public class Run8
    {
        public string text { get; set; }
    }

    public class Label
    {
        public System.Collections.Generic.List<Run8> runs { get; set; }
    }

    /// <summary>
    /// ToggleOnAction wraps SignalAction and ToggleOffAction wraps SignalAction2; the two have the
    /// same shape but are separate types, so code handling both lists cannot share one element
    /// type.
    /// </summary>
    public class SignalAction
    {
        public string signal { get; set; }
    }

    public class ToggleOnAction
    {
        public SignalAction signalAction { get; set; }
    }

    public class SignalAction2
    {
        public string signal { get; set; }
    }

    public class ToggleOffAction
    {
        public SignalAction2 signalAction { get; set; }
    }

    /// <summary>
    /// Toggle entry built from description lines, a label and separate on and off action lists;
    /// unlike ToggleItemRenderer2 it has no toggled flag, so the current state cannot be recorded
    /// on it.
    /// </summary>
    public class ToggleItemRenderer
    {
        public System.Collections.Generic.List<DescriptionLine> descriptionLines { get; set; }
        public Label label { get; set; }
        public System.Collections.Generic.List<ToggleOnAction> toggleOnActions { get; set; }
        public System.Collections.Generic.List<ToggleOffAction> toggleOffActions { get; set; }
    }

    /// <summary>
    /// Either a section renderer or a toggle entry; the two properties are independent and nothing
    /// ensures exactly one is set, so callers check each.
    /// </summary>
    public class Section2
    {
        public MultiPageMenuSectionRenderer2 multiPageMenuSectionRenderer { get; set; }
        public ToggleItemRenderer toggleItemRenderer { get; set; }
    }

    /// <summary>
    /// Menu opened by a GetMultiPageMenuAction; sections are kept in the given list order, and
    /// header and style may each be null.
    /// </summary>
    public class MultiPageMenuRenderer2
    {
        public Header2 header { get; set; }
        public System.Collections.Generic.List<Section2> sections { get; set; }
        public string trackingParams { get; set; }
        public string style { get; set; }
    }

    public class Menu
    {
        public MultiPageMenuRenderer2 multiPageMenuRenderer { get; set; }
    }

    /// <summary>
    /// Link from an action to the menu it opens:
    /// Action3.getMultiPageMenuAction.menu.multiPageMenuRenderer leads to a MultiPageMenuRenderer2.
    /// </summary>
    public class GetMultiPageMenuAction
    {
        public Menu menu { get; set; }
    }

    public class SignalAction3
    {
        public string signal { get; set; }
    }

    public class SendFeedbackAction
    {
        public string bucket { get; set; }
    }

    /// <summary>
    /// One entry of SignalServiceEndpoint.actions; any mix of its three properties may be set or
    /// unset, so a handler tests each rather than assuming one.
    /// </summary>
    public class Action3
    {
        public GetMultiPageMenuAction getMultiPageMenuAction { get; set; }
        public SignalAction3 signalAction { get; set; }
        public SendFeedbackAction sendFeedbackAction { get; set; }
    }

    /// <summary>
    /// A signal string plus an ordered list of Action3 entries; a handler walks actions in list
    /// order, and one entry may open a nested menu.
    /// </summary>
    public class SignalServiceEndpoint
    {
        public string signal { get; set; }
        public System.Collections.Generic.List<Action3> actions { get; set; }
    }

    /// <summary>
    /// Service path of a CompactLinkRenderer, kept apart from its navigationEndpoint: tracking
    /// string, CommandMetadata21, then the signal and its actions.
    /// </summary>
    public class ServiceEndpoint
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata21 commandMetadata { get; set; }
        public SignalServiceEndpoint signalServiceEndpoint { get; set; }
    }

    public class Run9
    {
        public string text { get; set; }
        /// <summary>
        /// An unset deemphasize reads as false, the same as a run shown normally.
        /// </summary>
        public bool deemphasize { get; set; }
    }

    /// <summary>
    /// Offers the text both as simpleText and as Run9 runs; either or both may be null, so a reader
    /// checks both forms.
    /// </summary>
    public class Subtitle
    {
        public string simpleText { get; set; }
        public System.Collections.Generic.List<Run9> runs { get; set; }
    }

    /// <summary>
    /// A menu row that joins display parts (icon, title, subtitle, secondary icon) with two
    /// independent ways to act: navigationEndpoint leads to NavigationEndpoint10, and
    /// serviceEndpoint to a signal whose actions can open a nested menu. Either endpoint may be
    /// null.
    /// </summary>
    public class CompactLinkRenderer
    {
        public Icon7 icon { get; set; }
        public Title5 title { get; set; }
        public NavigationEndpoint10 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
        public SecondaryIcon secondaryIcon { get; set; }
        public ServiceEndpoint serviceEndpoint { get; set; }
        public Subtitle subtitle { get; set; }
    }

    public class PrimaryIcon
    {
        public string iconType { get; set; }
    }

    public class SecondaryIcon2
    {
        public string iconType { get; set; }
    }

    public class Run10
    {
        public string text { get; set; }
    }

    /// <summary>
    /// ToggledOnTitle and ToggledOffTitle hold one title per toggle state, each as its own run
    /// type, so a reader chooses between them by state.
    /// </summary>
    public class ToggledOnTitle
    {
        public System.Collections.Generic.List<Run10> runs { get; set; }
    }

    public class Run11
    {
        public string text { get; set; }
    }

    public class ToggledOffTitle
    {
        public System.Collections.Generic.List<Run11> runs { get; set; }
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

    public class Icon9
    {
        public string iconType { get; set; }
    }

    public class Accessibility6
    {
        public string label { get; set; }
    }

    public class AccessibilityData11
    {
        public string label { get; set; }
    }

    public class AccessibilityData10
    {
        public AccessibilityData11 accessibilityData { get; set; }
    }

    /// <summary>
    /// Back button of SimpleMenuHeaderRenderer2, held through a ButtonRenderer6 rather than the
    /// ButtonRenderer5 used by BackButton.
    /// </summary>
    public class BackButton2
    {
        public ButtonRenderer6 buttonRenderer { get; set; }
    }

    public class Run12
    {
        public string text { get; set; }
    }

    public class Title7
    {
        public System.Collections.Generic.List<Run12> runs { get; set; }
    }

    public class SimpleMenuHeaderRenderer2
    {
        public BackButton2 backButton { get; set; }
        public Title7 title { get; set; }
    }

    public class Header3
    {
        public SimpleMenuHeaderRenderer2 simpleMenuHeaderRenderer { get; set; }
    }

    public class Run13
    {
        public string text { get; set; }
    }

    public class DescriptionLine2
    {
        public System.Collections.Generic.List<Run13> runs { get; set; }
    }

    public class Run14
    {
        public string text { get; set; }
    }

    public class Label2
    {
        public System.Collections.Generic.List<Run14> runs { get; set; }
    }

    public class SignalAction4
    {
        public string signal { get; set; }
    }

    public class ToggleOnAction2
    {
        public SignalAction4 signalAction { get; set; }
    }

    public class SignalAction5
    {
        public string signal { get; set; }
    }

    public class ToggleOffAction2
    {
        public SignalAction5 signalAction { get; set; }
    }

    /// <summary>
    /// Same parts as ToggleItemRenderer plus a toggled flag, each list using the suffixed types
    /// DescriptionLine2, ToggleOnAction2 and ToggleOffAction2.
    /// </summary>
    public class ToggleItemRenderer2
    {
        public System.Collections.Generic.List<DescriptionLine2> descriptionLines { get; set; }
        public Label2 label { get; set; }
        public System.Collections.Generic.List<ToggleOnAction2> toggleOnActions { get; set; }
        public System.Collections.Generic.List<ToggleOffAction2> toggleOffActions { get; set; }
        /// <summary>
        /// Reads false both when the entry is off and when no value was set.
        /// </summary>
        public bool toggled { get; set; }
    }

    public class Section3
    {
        public ToggleItemRenderer2 toggleItemRenderer { get; set; }
    }

    /// <summary>
    /// Unlike MultiPageMenuRenderer2 it has no style, and its Section3 sections can hold only
    /// toggle entries.
    /// </summary>
    public class MultiPageMenuRenderer3
    {
        public Header3 header { get; set; }
        public System.Collections.Generic.List<Section3> sections { get; set; }
        public string trackingParams { get; set; }
    }

    public class Menu2
    {
        public MultiPageMenuRenderer3 multiPageMenuRenderer { get; set; }
    }

    public class GetMultiPageMenuAction2
    {
        public Menu2 menu { get; set; }
    }

    public class Action4
    {
        public GetMultiPageMenuAction2 getMultiPageMenuAction { get; set; }
    }

    /// <summary>
    /// Same chain as SignalServiceEndpoint, but each Action4 can only open a menu, which leads to
    /// MultiPageMenuRenderer3.
    /// </summary>
    public class SignalServiceEndpoint2
    {
        public string signal { get; set; }
        public System.Collections.Generic.List<Action4> actions { get; set; }
    }

    public class ServiceEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata22 commandMetadata { get; set; }
        public SignalServiceEndpoint2 signalServiceEndpoint { get; set; }
    }

    /// <summary>
    /// Theme toggle row: two icons, a title for each state, and a service endpoint whose actions
    /// open a menu of ToggleItemRenderer2 entries.
    /// </summary>
    public class ToggleThemeCompactLinkRenderer
    {
        public PrimaryIcon primaryIcon { get; set; }
        public SecondaryIcon2 secondaryIcon { get; set; }
        public ToggledOnTitle toggledOnTitle { get; set; }
        public ToggledOffTitle toggledOffTitle { get; set; }
        public ServiceEndpoint2 serviceEndpoint { get; set; }
    }

    /// <summary>
    /// One row of a section: either a plain compact link or a theme toggle link, with nothing
    /// preventing both or neither from being set.
    /// </summary>
    public class Item2
    {
        public CompactLinkRenderer compactLinkRenderer { get; set; }
        public ToggleThemeCompactLinkRenderer toggleThemeCompactLinkRenderer { get; set; }
    }

    /// <summary>
    /// Rows kept in list order plus a tracking string; items is null rather than empty when unset.
    /// </summary>
    public class MultiPageMenuSectionRenderer
    {
        public System.Collections.Generic.List<Item2> items { get; set; }
        public string trackingParams { get; set; }
    }

    public class Section
    {
        public MultiPageMenuSectionRenderer multiPageMenuSectionRenderer { get; set; }
    }

    /// <summary>
    /// Connects a TopbarMenuButtonRenderer to its menu through multiPageMenuRenderer.
    /// </summary>
    public class MenuRenderer
    {
        public MultiPageMenuRenderer multiPageMenuRenderer { get; set; }
    }

    public class AccessibilityData12
    {
        public string label { get; set; }
    }

    public class Accessibility7
    {
        public AccessibilityData12 accessibilityData { get; set; }
    }

    /// <summary>
    /// Topbar button that opens a menu: icon, menuRenderer, a nested accessibility label at
    /// accessibility.accessibilityData.label, plus tooltip and style strings.
    /// </summary>
    public class TopbarMenuButtonRenderer
    {
        public Icon6 icon { get; set; }
        public MenuRenderer menuRenderer { get; set; }
        public string trackingParams { get; set; }
        public Accessibility7 accessibility { get; set; }
        public string tooltip { get; set; }
        public string style { get; set; }
    }

    /// <summary>
    /// A topbar slot holding either a plain ButtonRenderer4 or a menu button; callers test both
    /// properties.
    /// </summary>
    public class TopbarButton
    {
        public ButtonRenderer4 buttonRenderer { get; set; }
        public TopbarMenuButtonRenderer topbarMenuButtonRenderer { get; set; }
    }

    public class Run15
    {
        public string text { get; set; }
    }

    public class Title8
    {
        public System.Collections.Generic.List<Run15> runs { get; set; }
    }

    public class Run16
    {
        public string text { get; set; }
    }

    public class Title9
    {
        public System.Collections.Generic.List<Run16> runs { get; set; }
    }

    public class Run17
    {
        public string text { get; set; }
    }

    public class Label3
    {
        public System.Collections.Generic.List<Run17> runs { get; set; }
    }

    public class AccessibilityData13
    {
        public string label { get; set; }
    }

    public class HotkeyAccessibilityLabel
    {
        public AccessibilityData13 accessibilityData { get; set; }
    }

    /// <summary>
    /// One hotkey entry: a runs-based label, the hotkey kept as a raw string, and its accessibility
    /// label two levels down.
    /// </summary>
    public class HotkeyDialogSectionOptionRenderer
    {
        public Label3 label { get; set; }
        public string hotkey { get; set; }
        public HotkeyAccessibilityLabel hotkeyAccessibilityLabel { get; set; }
    }

    public class Option
    {
        public HotkeyDialogSectionOptionRenderer hotkeyDialogSectionOptionRenderer { get; set; }
    }

    /// <summary>
    /// A titled group of hotkey options, listed in the given order.
    /// </summary>
    public class HotkeyDialogSectionRenderer
    {
        public Title9 title { get; set; }
        public System.Collections.Generic.List<Option> options { get; set; }
    }

    public class Section4
    {
        public HotkeyDialogSectionRenderer hotkeyDialogSectionRenderer { get; set; }
    }

    public class Text7
    {
        public string simpleText { get; set; }
    }

    public class DismissButton
    {
        public ButtonRenderer7 buttonRenderer { get; set; }
    }

    /// <summary>
    /// Dialog listing hotkey sections in order, closed through dismissButton, which wraps a
    /// ButtonRenderer7.
    /// </summary>
    public class HotkeyDialogRenderer
    {
        public Title8 title { get; set; }
        public System.Collections.Generic.List<Section4> sections { get; set; }
        public DismissButton dismissButton { get; set; }
        public string trackingParams { get; set; }
    }

    public class HotkeyDialog
    {
        public HotkeyDialogRenderer hotkeyDialogRenderer { get; set; }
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

    public class SignalAction6
    {
        public string signal { get; set; }
    }

    public class Action5
    {
        public SignalAction6 signalAction { get; set; }
    }

    public class SignalServiceEndpoint3
    {
        public string signal { get; set; }
        public System.Collections.Generic.List<Action5> actions { get; set; }
    }

    /// <summary>
    /// Command of the ButtonRenderer8 inside BackButton3: its signalServiceEndpoint lists Action5
    /// entries, each carrying only a signal string.
    /// </summary>
    public class Command
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata23 commandMetadata { get; set; }
        public SignalServiceEndpoint3 signalServiceEndpoint { get; set; }
    }

    public class ButtonRenderer8
    {
        public string trackingParams { get; set; }
        public Command command { get; set; }
    }

    public class BackButton3
    {
        public ButtonRenderer8 buttonRenderer { get; set; }
    }

    public class WebCommandMetadata24
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata24
    {
        public WebCommandMetadata24 webCommandMetadata { get; set; }
    }

    public class SignalAction7
    {
        public string signal { get; set; }
    }

    public class Action6
    {
        public SignalAction7 signalAction { get; set; }
    }

    public class SignalServiceEndpoint4
    {
        public string signal { get; set; }
        public System.Collections.Generic.List<Action6> actions { get; set; }
    }

    /// <summary>
    /// Command of the ButtonRenderer9 inside ForwardButton, shaped like Command but built on the
    /// separate types CommandMetadata24 and SignalServiceEndpoint4.
    /// </summary>
    public class Command2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata24 commandMetadata { get; set; }
        public SignalServiceEndpoint4 signalServiceEndpoint { get; set; }
    }

    public class ButtonRenderer9
    {
        public string trackingParams { get; set; }
        public Command2 command { get; set; }
    }

    public class ForwardButton
    {
        public ButtonRenderer9 buttonRenderer { get; set; }
    }

    public class Run18
    {
        public string text { get; set; }
    }

    /// <summary>
    /// Text stored only as Run18 runs, with no simpleText form.
    /// </summary>
    public class Text8
    {
        public System.Collections.Generic.List<Run18> runs { get; set; }
    }

    public class WebCommandMetadata25
    {
        public string url { get; set; }
        public bool sendPost { get; set; }
    }

    public class CommandMetadata25
    {
        public WebCommandMetadata25 webCommandMetadata { get; set; }
    }

    public class SignalAction8
    {
        public string signal { get; set; }
    }

    public class Action7
    {
        public SignalAction8 signalAction { get; set; }
    }

    public class SignalServiceEndpoint5
    {
        public string signal { get; set; }
        public System.Collections.Generic.List<Action7> actions { get; set; }
    }

    /// <summary>
    /// A further command of the same shape, built on CommandMetadata25 and SignalServiceEndpoint5,
    /// whose actions carry SignalAction8.
    /// </summary>
    public class Command3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata25 commandMetadata { get; set; }
        public SignalServiceEndpoint5 signalServiceEndpoint { get; set; }
    }

    /// <summary>
    /// Skip-navigation button, held through a ButtonRenderer10.
    /// </summary>
    public class A11ySkipNavigationButton
    {
        public ButtonRenderer10 buttonRenderer { get; set; }
    }

    /// <summary>
    /// Wraps the desktop topbar under its own desktopTopbarRenderer key.
    /// </summary>
    public class Topbar
    {
        public DesktopTopbarRenderer desktopTopbarRenderer { get; set; }
    }

    /// <summary>
    /// thumbnails is null unless set; each element is a Thumbnail11.
    /// </summary>
    public class Thumbnail10
    {
        public System.Collections.Generic.List<Thumbnail11> thumbnails { get; set; }
    }

    /// <summary>
    /// hrefUrl is kept as a raw string; nothing here parses or checks it.
    /// </summary>
    public class LinkAlternate
    {
        public string hrefUrl { get; set; }
    }

    /// <summary>
    /// Wraps a MicroformatDataRenderer under its own key.
    /// </summary>
    public class Microformat
    {
        public MicroformatDataRenderer microformatDataRenderer { get; set; }
    }
}
