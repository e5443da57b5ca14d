/*
 * Carries a Menu4 and is reached from Action11's getMultiPageMenuAction slot.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class GetMultiPageMenuAction2
    {
        public Menu4 menu { get; set; }
    }
}
