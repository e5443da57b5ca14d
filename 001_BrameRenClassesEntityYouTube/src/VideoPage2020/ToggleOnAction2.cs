/*
 * Wraps SignalAction5 and is listed in ToggleItemRenderer2's toggleOnActions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggleOnAction2
    {
        public SignalAction5 signalAction { get; set; }
    }
}
