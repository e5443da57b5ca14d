/*
 * The signal string held by Action12 in SignalServiceEndpoint8's action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction10
    {
        public string signal { get; set; }
    }
}
