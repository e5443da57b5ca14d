/*
 * A single text run in Label5, a hotkey option's label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run42
    {
        public string text { get; set; }
    }
}
