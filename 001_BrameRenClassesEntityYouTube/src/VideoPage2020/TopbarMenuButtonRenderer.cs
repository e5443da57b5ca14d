/*
 * An icon button that carries its own menu through MenuRenderer4, plus a tooltip, a style and an
 * Accessibility21 label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class TopbarMenuButtonRenderer
    {
        public Icon10 icon { get; set; }
        public MenuRenderer4 menuRenderer { get; set; }
        public string trackingParams { get; set; }
        public Accessibility21 accessibility { get; set; }
        public string tooltip { get; set; }
        public string style { get; set; }
    }
}
