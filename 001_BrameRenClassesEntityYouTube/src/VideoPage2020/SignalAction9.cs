/*
 * Holds one signal string and is wrapped by Action14's signalAction property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction9
    {
        public string signal { get; set; }
    }
}
