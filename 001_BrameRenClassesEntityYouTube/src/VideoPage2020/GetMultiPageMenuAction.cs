/*
 * Carries a Menu3 and is reached from Action10's getMultiPageMenuAction slot.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class GetMultiPageMenuAction
    {
        public Menu3 menu { get; set; }
    }
}
