/*
 * Tracking parameters with CommandMetadata44 and a SignalServiceEndpoint7, whose actions list
 * Action11 entries.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ServiceEndpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata44 commandMetadata { get; set; }
        public SignalServiceEndpoint7 signalServiceEndpoint { get; set; }
    }
}
