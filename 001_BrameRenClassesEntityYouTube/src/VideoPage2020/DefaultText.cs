/*
 * Default-state text: a simple text string plus a nested accessibility label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class DefaultText
    {
        public Accessibility accessibility { get; set; }
        public string simpleText { get; set; }
    }
}
