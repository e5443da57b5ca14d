/*
 * Wraps the accessibility label for a hotkey option's key, through AccessibilityData32.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class HotkeyAccessibilityLabel
    {
        public AccessibilityData32 accessibilityData { get; set; }
    }
}
