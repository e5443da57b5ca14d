/*
 * Wraps AccessibilityData30, adding one nesting level around its label string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class AccessibilityData29
    {
        public AccessibilityData30 accessibilityData { get; set; }
    }
}
