/*
 * A multi-page menu request carried by Action9, wrapping the Menu3 menu.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class GetMultiPageMenuAction2
    {
        public Menu3 menu { get; set; }
    }
}
