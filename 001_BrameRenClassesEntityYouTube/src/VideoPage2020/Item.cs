/*
 * A menu item slot that nests one MenuNavigationItemRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Item
    {
        public MenuNavigationItemRenderer menuNavigationItemRenderer { get; set; }
    }
}
