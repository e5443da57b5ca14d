/*
 * Pairs tracking parameters with CommandMetadata47 and a SignalServiceEndpoint10, whose actions
 * list Action14 items.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Command4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata47 commandMetadata { get; set; }
        public SignalServiceEndpoint10 signalServiceEndpoint { get; set; }
    }
}
