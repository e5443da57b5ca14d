namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    // Types the page models name as property types; no member of them is read, so they stay empty.
    public class ButtonRenderer { }
    public class ButtonRenderer2 { }
    public class ButtonRenderer3 { }
    public class ButtonRenderer4 { }
    public class ButtonRenderer5 { }
    public class ButtonRenderer6 { }
    public class MetadataBadgeRenderer { }
    public class NavigationEndpoint { }
    public class OpenPopupAction { }
    public class Thumbnail2 { }
    public class Thumbnail4 { }
    public class Thumbnail5 { }
    public class Thumbnail7 { }
    public class Thumbnail8 { }
    public class ThumbnailOverlay { }
    public class ToggleButtonRenderer { }
    public class WebCommandMetadata { }
}
