/*
 * Wraps one HotkeyDialogSectionRenderer within HotkeyDialogRenderer's sections list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Section4
    {
        public HotkeyDialogSectionRenderer hotkeyDialogSectionRenderer { get; set; }
    }
}
