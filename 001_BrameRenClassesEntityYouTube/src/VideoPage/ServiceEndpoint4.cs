/*
 * The service endpoint of CompactLinkRenderer: tracking params, CommandMetadata42, and a signal
 * endpoint with an Action8 list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ServiceEndpoint4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata42 commandMetadata { get; set; }
        public SignalServiceEndpoint4 signalServiceEndpoint { get; set; }
    }
}
