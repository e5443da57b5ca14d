/*
 * The modal's title, held as one simple-text string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Title2
    {
        public string simpleText { get; set; }
    }
}
