/*
 * The click command of ButtonRenderer14: tracking params, URL metadata and a signal endpoint with
 * its action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Command5
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata46 commandMetadata { get; set; }
        public SignalServiceEndpoint8 signalServiceEndpoint { get; set; }
    }
}
