/*
 * Holds one signal string and is used by ToggleOffAction2's signalAction property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction6
    {
        public string signal { get; set; }
    }
}
