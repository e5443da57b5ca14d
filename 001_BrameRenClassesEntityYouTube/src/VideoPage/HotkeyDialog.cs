/*
 * The wrapper for the topbar's hotkey dialog, holding HotkeyDialogRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class HotkeyDialog
    {
        public HotkeyDialogRenderer hotkeyDialogRenderer { get; set; }
    }
}
