/*
 * The on action of ToggleItemRenderer2, wrapping a SignalAction6 signal.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleOnAction2
    {
        public SignalAction6 signalAction { get; set; }
    }
}
