/*
 * Three optional action slots; unset ones stay null, and nothing limits how many are set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Action10
    {
        public GetMultiPageMenuAction getMultiPageMenuAction { get; set; }
        public SignalAction4 signalAction { get; set; }
        public SendFeedbackAction sendFeedbackAction { get; set; }
    }
}
