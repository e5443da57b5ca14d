/*
 * The signal string held by ToggleOffAction for ToggleItemRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction4
    {
        public string signal { get; set; }
    }
}
