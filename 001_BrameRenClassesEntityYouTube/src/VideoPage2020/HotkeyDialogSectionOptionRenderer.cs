/*
 * One hotkey kept as a raw string, with a Label5 run list and a separate accessibility label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class HotkeyDialogSectionOptionRenderer
    {
        public Label5 label { get; set; }
        public string hotkey { get; set; }
        public HotkeyAccessibilityLabel hotkeyAccessibilityLabel { get; set; }
    }
}
