/*
 * Holds one signal string and is wrapped by Action13's signalAction property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalAction8
    {
        public string signal { get; set; }
    }
}
