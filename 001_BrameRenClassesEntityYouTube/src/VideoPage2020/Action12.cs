/*
 * Wraps one SignalAction7 and is listed by SignalServiceEndpoint8's actions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Action12
    {
        public SignalAction7 signalAction { get; set; }
    }
}
