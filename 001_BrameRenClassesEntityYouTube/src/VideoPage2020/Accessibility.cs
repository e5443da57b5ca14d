/*
 * Wraps AccessibilityData, the label holder reached from DefaultText.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Accessibility
    {
        public AccessibilityData accessibilityData { get; set; }
    }
}
