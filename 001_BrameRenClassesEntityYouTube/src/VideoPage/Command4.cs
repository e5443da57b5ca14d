/*
 * The click command of ButtonRenderer13: tracking params, URL metadata and a signal endpoint with
 * its action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Command4
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata45 commandMetadata { get; set; }
        public SignalServiceEndpoint7 signalServiceEndpoint { get; set; }
    }
}
