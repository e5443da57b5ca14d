/*
 * A hotkey dialog section wrapper that nests one HotkeyDialogSectionRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Section4
    {
        public HotkeyDialogSectionRenderer hotkeyDialogSectionRenderer { get; set; }
    }
}
