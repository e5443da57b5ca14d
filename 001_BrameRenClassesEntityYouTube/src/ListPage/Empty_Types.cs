/*
 * Declares empty classes for the list-page models, each with only its default constructor. Their
 * names need only match the property types that refer to them, so a class can be filled out later
 * without changing those models.
 */
namespace BrameRen.Classes.Entity.YouTube.ListPage
{
    // Types the page models name as property types; no member of them is read, so they stay empty.
    public class BrowseEndpoint2 { }
    public class BrowseEndpoint3 { }
    public class BrowseEndpoint4 { }
    public class BrowseEndpoint5 { }
    /// <summary>
    /// ButtonRenderer, the Thumbnail classes and WebCommandMetadata share names with classes in the
    /// VideoPage namespaces. The namespace keeps them distinct types, so a ListPage property cannot
    /// take a VideoPage instance.
    /// </summary>
    public class ButtonRenderer { }
    public class ButtonRenderer10 { }
    public class ButtonRenderer2 { }
    public class ButtonRenderer3 { }
    public class ButtonRenderer4 { }
    public class ButtonRenderer5 { }
    public class ButtonRenderer6 { }
    public class ButtonRenderer7 { }
    public class C4TabbedHeaderRenderer { }
    public class ChannelMetadataRenderer { }
    public class ContentTypeSubMenuItem { }
    public class DesktopTopbarRenderer { }
    public class ExpandableTabRenderer { }
    public class FlowSubMenuItem { }
    public class FusionSearchboxRenderer { }
    public class MicroformatDataRenderer { }
    public class MultiPageMenuRenderer { }
    public class SectionListRenderer { }
    public class TabRenderer { }
    public class Thumbnail11 { }
    public class Thumbnail2 { }
    public class Thumbnail3 { }
    public class Thumbnail4 { }
    public class Thumbnail7 { }
    public class Thumbnail8 { }
    public class Thumbnail9 { }
    public class ThumbnailOverlay { }
    public class TopbarLogoRenderer { }
    public class UrlEndpoint { }
    public class WebCommandMetadata { }
    public class WebSearchboxConfig { }
}
