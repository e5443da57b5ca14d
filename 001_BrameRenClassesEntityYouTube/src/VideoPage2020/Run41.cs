/*
 * A text run used in Title16, the hotkey dialog's title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run41
    {
        public string text { get; set; }
    }
}
