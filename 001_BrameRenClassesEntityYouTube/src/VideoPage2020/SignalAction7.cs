/*
 * Holds one signal string and is wrapped by Action12's signalAction property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction7
    {
        public string signal { get; set; }
    }
}
