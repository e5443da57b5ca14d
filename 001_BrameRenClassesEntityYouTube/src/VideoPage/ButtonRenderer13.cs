/*
 * The topbar forward-button renderer, pairing tracking params with a Command4 click command.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ButtonRenderer13
    {
        public string trackingParams { get; set; }
        public Command4 command { get; set; }
    }
}
