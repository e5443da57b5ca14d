/*
 * A text button renderer for the hotkey dialog's DismissButton. Its caption is Text17's simple
 * text, and isDisabled reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ButtonRenderer11
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Text17 text { get; set; }
        public string trackingParams { get; set; }
    }
}
