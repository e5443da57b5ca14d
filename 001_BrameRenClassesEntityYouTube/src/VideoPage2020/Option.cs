/*
 * Wraps one HotkeyDialogSectionOptionRenderer inside a hotkey section's options list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Option
    {
        public HotkeyDialogSectionOptionRenderer hotkeyDialogSectionOptionRenderer { get; set; }
    }
}
