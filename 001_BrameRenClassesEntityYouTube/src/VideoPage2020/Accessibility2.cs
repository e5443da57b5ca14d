/*
 * Wraps AccessibilityData2, the label holder reached from ToggledText.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Accessibility2
    {
        public AccessibilityData2 accessibilityData { get; set; }
    }
}
