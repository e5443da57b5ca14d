/*
 * Adds one level of nesting, because its label lives in AccessibilityData30.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Accessibility21
    {
        public AccessibilityData30 accessibilityData { get; set; }
    }
}
