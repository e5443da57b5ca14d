/*
 * The click command of ButtonRenderer12: tracking params, URL metadata and a signal endpoint with
 * its action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Command3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata44 commandMetadata { get; set; }
        public SignalServiceEndpoint6 signalServiceEndpoint { get; set; }
    }
}
