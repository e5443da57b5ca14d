/*
 * A row wrapper in a hotkey section that nests one HotkeyDialogSectionOptionRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Option
    {
        public HotkeyDialogSectionOptionRenderer hotkeyDialogSectionOptionRenderer { get; set; }
    }
}
