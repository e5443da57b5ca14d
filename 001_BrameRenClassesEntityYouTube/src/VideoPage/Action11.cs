/*
 * An action entry in SignalServiceEndpoint7's list, carrying only a signal action.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Action11
    {
        public SignalAction9 signalAction { get; set; }
    }
}
