/*
 * Nests an AccessibilityData31 label under accessibilityData for one hotkey option.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class HotkeyAccessibilityLabel
    {
        public AccessibilityData31 accessibilityData { get; set; }
    }
}
