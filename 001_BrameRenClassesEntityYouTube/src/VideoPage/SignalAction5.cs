/*
 * The signal string held by Action8 in SignalServiceEndpoint4's action list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction5
    {
        public string signal { get; set; }
    }
}
