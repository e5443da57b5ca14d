/*
 * Holds one signal string and is used in Action10's signalAction slot.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction4
    {
        public string signal { get; set; }
    }
}
