/*
 * Wraps SignalAction6 and is listed in ToggleItemRenderer2's toggleOffActions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggleOffAction2
    {
        public SignalAction6 signalAction { get; set; }
    }
}
