/*
 * The plain simple-text caption of the hotkey dialog's dismiss button.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Text17
    {
        public string simpleText { get; set; }
    }
}
