/*
 * The modal button's caption, held as one simple-text string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Text2
    {
        public string simpleText { get; set; }
    }
}
