/*
 * A multi-page menu request carried by Action8, wrapping the Menu2 menu.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class GetMultiPageMenuAction
    {
        public Menu2 menu { get; set; }
    }
}
