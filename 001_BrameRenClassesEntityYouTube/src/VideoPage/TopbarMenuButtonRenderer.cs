/*
 * A topbar menu button with an icon, a MenuRenderer3 menu, tracking params, an accessibility
 * label, a tooltip and a style string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class TopbarMenuButtonRenderer
    {
        public Icon8 icon { get; set; }
        public MenuRenderer3 menuRenderer { get; set; }
        public string trackingParams { get; set; }
        public Accessibility21 accessibility { get; set; }
        public string tooltip { get; set; }
        public string style { get; set; }
    }
}
