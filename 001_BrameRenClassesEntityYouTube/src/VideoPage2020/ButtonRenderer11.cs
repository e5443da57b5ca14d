/*
 * Minimal button that holds only tracking parameters and a Command2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer11
    {
        public string trackingParams { get; set; }
        public Command2 command { get; set; }
    }
}
