/*
 * Single wrapper around a HotkeyDialogRenderer, which stays null when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class HotkeyDialog
    {
        public HotkeyDialogRenderer hotkeyDialogRenderer { get; set; }
    }
}
