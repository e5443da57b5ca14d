/*
 * Combines ButtonRenderer10's style, size, disabled flag and text with a Command4, but its text is
 * made of Run44 runs.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer13
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Text18 text { get; set; }
        public string trackingParams { get; set; }
        public Command4 command { get; set; }
    }
}
