/*
 * The icon name string used by MenuNavigationItemRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Icon
    {
        public string iconType { get; set; }
    }
}
