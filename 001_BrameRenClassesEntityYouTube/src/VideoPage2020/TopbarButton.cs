/*
 * Holds a plain button slot and a menu button slot, either of which may be null.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class TopbarButton
    {
        public ButtonRenderer7 buttonRenderer { get; set; }
        public TopbarMenuButtonRenderer topbarMenuButtonRenderer { get; set; }
    }
}
