/*
 * A plain simpleText string, used by the text-only ButtonRenderer10.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Text17
    {
        public string simpleText { get; set; }
    }
}
