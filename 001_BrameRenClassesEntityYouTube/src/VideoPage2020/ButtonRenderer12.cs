/*
 * Minimal button that holds only tracking parameters and a Command3.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer12
    {
        public string trackingParams { get; set; }
        public Command3 command { get; set; }
    }
}
