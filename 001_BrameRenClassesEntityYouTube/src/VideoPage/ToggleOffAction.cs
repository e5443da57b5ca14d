/*
 * The off action of ToggleItemRenderer, wrapping a SignalAction4 signal.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleOffAction
    {
        public SignalAction4 signalAction { get; set; }
    }
}
