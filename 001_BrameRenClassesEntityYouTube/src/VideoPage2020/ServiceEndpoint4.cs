/*
 * Tracking parameters with CommandMetadata43 and a SignalServiceEndpoint6, whose actions list
 * Action10 entries.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ServiceEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata43 commandMetadata { get; set; }
        public SignalServiceEndpoint6 signalServiceEndpoint { get; set; }
    }
}
