/*
 * Label holder reached through HotkeyAccessibilityLabel's accessibilityData; null when unset.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData31
    {
        public string label { get; set; }
    }
}
