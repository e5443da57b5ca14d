/*
 * A single text run of the theme link's toggled-off title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run36
    {
        public string text { get; set; }
    }
}
