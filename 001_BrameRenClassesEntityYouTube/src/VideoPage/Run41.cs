/*
 * A single text run of Title18, a hotkey section's title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run41
    {
        public string text { get; set; }
    }
}
