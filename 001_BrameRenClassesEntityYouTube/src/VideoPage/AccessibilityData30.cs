/*
 * The innermost label string, reached from ButtonRenderer10 through AccessibilityData29.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class AccessibilityData30
    {
        public string label { get; set; }
    }
}
