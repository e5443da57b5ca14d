/*
 * A dismiss-button wrapper for the hotkey dialog, holding the text-only ButtonRenderer11.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class DismissButton
    {
        public ButtonRenderer11 buttonRenderer { get; set; }
    }
}
