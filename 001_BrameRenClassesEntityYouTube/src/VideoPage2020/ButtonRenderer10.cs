/*
 * Text-only button with style, size and a disabled flag that reads false when never set; it has no
 * command.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer10
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Text17 text { get; set; }
        public string trackingParams { get; set; }
    }
}
