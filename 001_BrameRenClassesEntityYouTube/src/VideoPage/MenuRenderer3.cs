/*
 * The topbar menu button's menu, nesting a MultiPageMenuRenderer with sections of links.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class MenuRenderer3
    {
        public MultiPageMenuRenderer multiPageMenuRenderer { get; set; }
    }
}
