/*
 * The on action of ToggleItemRenderer, wrapping a SignalAction3 signal.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleOnAction
    {
        public SignalAction3 signalAction { get; set; }
    }
}
