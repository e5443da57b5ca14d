/*
 * The topbar back-button renderer, pairing tracking params with a Command3 click command.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ButtonRenderer12
    {
        public string trackingParams { get; set; }
        public Command3 command { get; set; }
    }
}
