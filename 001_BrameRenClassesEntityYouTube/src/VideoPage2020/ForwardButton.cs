/*
 * Wraps a ButtonRenderer12, whose Command3 leads to Action13 signals.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ForwardButton
    {
        public ButtonRenderer12 buttonRenderer { get; set; }
    }
}
