/*
 * The signal string held by Action11 in SignalServiceEndpoint7's action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction9
    {
        public string signal { get; set; }
    }
}
