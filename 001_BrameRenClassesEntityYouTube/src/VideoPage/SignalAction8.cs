/*
 * The signal string held by Action10 in SignalServiceEndpoint6's action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction8
    {
        public string signal { get; set; }
    }
}
