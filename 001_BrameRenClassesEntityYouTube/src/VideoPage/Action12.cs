/*
 * An action entry in SignalServiceEndpoint8's list, carrying only a signal action.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Action12
    {
        public SignalAction10 signalAction { get; set; }
    }
}
