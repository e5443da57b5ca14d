/*
 * The signal string held by ToggleOffAction2 for ToggleItemRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction7
    {
        public string signal { get; set; }
    }
}
