/*
 * The off action of ToggleItemRenderer2, wrapping a SignalAction7 signal.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleOffAction2
    {
        public SignalAction7 signalAction { get; set; }
    }
}
