/*
 * Pairs tracking parameters with CommandMetadata46 and a SignalServiceEndpoint9, whose actions
 * list Action13 items.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Command3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata46 commandMetadata { get; set; }
        public SignalServiceEndpoint9 signalServiceEndpoint { get; set; }
    }
}
