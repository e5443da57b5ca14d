/*
 * A single text run of the theme link's toggled-on title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run35
    {
        public string text { get; set; }
    }
}
