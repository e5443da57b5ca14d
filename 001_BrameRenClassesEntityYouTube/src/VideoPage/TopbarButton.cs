/*
 * A topbar button slot with two renderer properties, either of which may be set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class TopbarButton
    {
        public ButtonRenderer8 buttonRenderer { get; set; }
        public TopbarMenuButtonRenderer topbarMenuButtonRenderer { get; set; }
    }
}
