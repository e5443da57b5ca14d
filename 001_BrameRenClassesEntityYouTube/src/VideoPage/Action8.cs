/*
 * An action entry in SignalServiceEndpoint4's list, with three independent action slots; any of
 * them may be null.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Action8
    {
        public GetMultiPageMenuAction getMultiPageMenuAction { get; set; }
        public SignalAction5 signalAction { get; set; }
        public SendFeedbackAction sendFeedbackAction { get; set; }
    }
}
