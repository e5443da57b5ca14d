/*
 * One shortcut row: a run-based label, the raw hotkey string, and a separate accessibility label
 * for that key.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class HotkeyDialogSectionOptionRenderer
    {
        public Label5 label { get; set; }
        public string hotkey { get; set; }
        public HotkeyAccessibilityLabel hotkeyAccessibilityLabel { get; set; }
    }
}
