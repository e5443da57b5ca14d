/*
 * A single text run of Text18, the skip-navigation button's caption.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run43
    {
        public string text { get; set; }
    }
}
