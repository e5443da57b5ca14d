/*
 * An action entry in SignalServiceEndpoint6's list, carrying only a signal action.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Action10
    {
        public SignalAction8 signalAction { get; set; }
    }
}
