/*
 * Wraps a MultiPageMenuRenderer and serves as TopbarMenuButtonRenderer's menuRenderer property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class MenuRenderer4
    {
        public MultiPageMenuRenderer multiPageMenuRenderer { get; set; }
    }
}
