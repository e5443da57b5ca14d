/*
 * The label string reached from a hotkey option through HotkeyAccessibilityLabel.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class AccessibilityData32
    {
        public string label { get; set; }
    }
}
