/*
 * The signal string held by ToggleOnAction for ToggleItemRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction3
    {
        public string signal { get; set; }
    }
}
