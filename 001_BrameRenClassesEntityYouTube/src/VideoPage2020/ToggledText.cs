/*
 * Toggled-state text: a simple text string plus an accessibility label reached through
 * Accessibility2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggledText
    {
        public Accessibility2 accessibility { get; set; }
        public string simpleText { get; set; }
    }
}
