/*
 * The skip-navigation button renderer, with a run-based Text18 caption and a Command5 command.
 * isDisabled reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ButtonRenderer14
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Text18 text { get; set; }
        public string trackingParams { get; set; }
        public Command5 command { get; set; }
    }
}
