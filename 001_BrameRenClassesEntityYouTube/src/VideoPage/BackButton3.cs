/*
 * A back-button wrapper on the desktop topbar, holding ButtonRenderer12.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class BackButton3
    {
        public ButtonRenderer12 buttonRenderer { get; set; }
    }
}
