/*
 * A single text run of Title17, the hotkey dialog's title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run40
    {
        public string text { get; set; }
    }
}
