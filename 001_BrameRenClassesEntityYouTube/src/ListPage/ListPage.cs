/*
 * Declares property-only classes for the list part of a channel page: a two-column browse result
 * split into tabs, and a section and item-section chain that ends in a grid of items with
 * continuations. They also include endpoints built from command metadata, and a sub-menu with
 * content-type items, flow items, a play-all button and a sort setting. Nothing here holds logic
 * or shared state; the classes only nest through their properties, and with no initializers every
 * nested object and list is null until assigned.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.ListPage
{
    /// <summary>
    /// Both lists are null unless assigned, so a grid with items but no continuations leaves
    /// continuations null rather than empty.
    /// </summary>
    public class GridRenderer
    {
        public List<Item> items { get; set; }
        public List<Continuation> continuations { get; set; }
        public string trackingParams { get; set; }
    }

    public class Content3
    {
        public GridRenderer gridRenderer { get; set; }
    }

    /// <summary>
    /// Reached from Content2.itemSectionRenderer; each entry of contents is a Content3 whose
    /// gridRenderer leads to the grid, so the grid sits three property steps below Content2.
    /// </summary>
    public class ItemSectionRenderer
    {
        public List<Content3> contents { get; set; }
        public string trackingParams { get; set; }
    }

    public class Content2
    {
        public ItemSectionRenderer itemSectionRenderer { get; set; }
    }

    public class WebCommandMetadata5
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata5
    {
        public WebCommandMetadata5 webCommandMetadata { get; set; }
    }

    public class Endpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata5 commandMetadata { get; set; }
        public BrowseEndpoint2 browseEndpoint { get; set; }
    }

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

    public class Endpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata6 commandMetadata { get; set; }
        public BrowseEndpoint3 browseEndpoint { get; set; }
    }

    public class Text3
    {
        public string simpleText { get; set; }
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

    public class WatchPlaylistEndpoint
    {
        public string playlistId { get; set; }
    }

    public class NavigationEndpoint2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata7 commandMetadata { get; set; }
        public WatchPlaylistEndpoint watchPlaylistEndpoint { get; set; }
    }

    public class PlayAllButton
    {
        public ButtonRenderer buttonRenderer { get; set; }
    }

    public class WebCommandMetadata8
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata8
    {
        public WebCommandMetadata8 webCommandMetadata { get; set; }
    }

    public class NavigationEndpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata8 commandMetadata { get; set; }
        public BrowseEndpoint4 browseEndpoint { get; set; }
    }

    /// <summary>
    /// One entry of the sort menu: a title, a selected flag that is false when unset, and a
    /// NavigationEndpoint3 whose browse endpoint is a BrowseEndpoint4.
    /// </summary>
    public class SubMenuItem
    {
        public string title { get; set; }
        public bool selected { get; set; }
        public NavigationEndpoint3 navigationEndpoint { get; set; }
    }

    public class Icon
    {
        public string iconType { get; set; }
    }

    public class AccessibilityData5
    {
        public string label { get; set; }
    }

    /// <summary>
    /// The label sits two levels down, at accessibility.accessibilityData.label, and is separate
    /// from the title string on SortFilterSubMenuRenderer.
    /// </summary>
    public class Accessibility3
    {
        public AccessibilityData5 accessibilityData { get; set; }
    }

    public class SortFilterSubMenuRenderer
    {
        public List<SubMenuItem> subMenuItems { get; set; }
        public string title { get; set; }
        public Icon icon { get; set; }
        public Accessibility3 accessibility { get; set; }
        public string trackingParams { get; set; }
    }

    public class SortSetting
    {
        public SortFilterSubMenuRenderer sortFilterSubMenuRenderer { get; set; }
    }

    /// <summary>
    /// Bundles four independent parts, any of which can be null because none is initialized; the
    /// sort menu entries are reached through sortSetting.sortFilterSubMenuRenderer.subMenuItems.
    /// </summary>
    public class ChannelSubMenuRenderer
    {
        public List<ContentTypeSubMenuItem> contentTypeSubMenuItems { get; set; }
        public List<FlowSubMenuItem> flowSubMenuItems { get; set; }
        public PlayAllButton playAllButton { get; set; }
        public SortSetting sortSetting { get; set; }
    }

    public class SubMenu
    {
        public ChannelSubMenuRenderer channelSubMenuRenderer { get; set; }
    }

    public class Content
    {
        public SectionListRenderer sectionListRenderer { get; set; }
    }

    public class WebCommandMetadata9
    {
        public string url { get; set; }
        public string webPageType { get; set; }
        public int rootVe { get; set; }
    }

    public class CommandMetadata9
    {
        public WebCommandMetadata9 webCommandMetadata { get; set; }
    }

    public class Endpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata9 commandMetadata { get; set; }
        public BrowseEndpoint5 browseEndpoint { get; set; }
    }

    /// <summary>
    /// Has two alternative renderer properties, tabRenderer and expandableTabRenderer; nothing here
    /// enforces which one is set, so code walking the tabs should check both for null.
    /// </summary>
    public class Tab
    {
        public TabRenderer tabRenderer { get; set; }
        public ExpandableTabRenderer expandableTabRenderer { get; set; }
    }

    public class TwoColumnBrowseResultsRenderer
    {
        public List<Tab> tabs { get; set; }
    }

    /// <summary>
    /// Top of the tab chain: contents.twoColumnBrowseResultsRenderer.tabs yields the Tab list.
    /// </summary>
    public class Contents
    {
        public TwoColumnBrowseResultsRenderer twoColumnBrowseResultsRenderer { get; set; }
    }
}
