/*
 * Pairs tracking parameters with CommandMetadata45 and a SignalServiceEndpoint8, whose actions
 * list Action12 items.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Command2
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata45 commandMetadata { get; set; }
        public SignalServiceEndpoint8 signalServiceEndpoint { get; set; }
    }
}
