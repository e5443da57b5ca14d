/*
 * Wraps one SignalAction9 and is listed by SignalServiceEndpoint10's actions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Action14
    {
        public SignalAction9 signalAction { get; set; }
    }
}
