namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    // Types the page models name as property types; no member of them is read, so they stay empty.
    public class AddToPlaylistCommand { }
    public class ButtonRenderer2 { }
    public class ButtonRenderer3 { }
    public class ButtonRenderer4 { }
    public class ButtonRenderer5 { }
    public class ButtonRenderer6 { }
    public class DesktopTopbarRenderer { }
    public class MetadataBadgeRenderer { }
    public class MetadataBadgeRenderer3 { }
    public class MetadataBadgeRenderer4 { }
    public class MovingThumbnailRenderer { }
    public class MultiPageMenuRenderer { }
    public class OpenPopupAction { }
    public class Thumbnail2 { }
    public class Thumbnail4 { }
    public class Thumbnail5 { }
    public class Thumbnail6 { }
    public class Thumbnail8 { }
    public class Thumbnail9 { }
    public class ThumbnailOverlay { }
    public class ToggleButtonRenderer { }
}
