/*
 * The service endpoint of the theme-toggle link: tracking params, CommandMetadata43, and a signal
 * endpoint with an Action9 list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ServiceEndpoint5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata43 commandMetadata { get; set; }
        public SignalServiceEndpoint5 signalServiceEndpoint { get; set; }
    }
}
