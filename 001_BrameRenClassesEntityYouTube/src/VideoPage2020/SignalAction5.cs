/*
 * Holds one signal string and is used by ToggleOnAction2's signalAction property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction5
    {
        public string signal { get; set; }
    }
}
