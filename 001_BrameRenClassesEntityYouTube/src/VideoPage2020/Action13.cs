/*
 * Wraps one SignalAction8 and is listed by SignalServiceEndpoint9's actions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Action13
    {
        public SignalAction8 signalAction { get; set; }
    }
}
