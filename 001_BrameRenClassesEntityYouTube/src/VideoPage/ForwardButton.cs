/*
 * A forward-button wrapper on the topbar, holding ButtonRenderer13 and its click command.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ForwardButton
    {
        public ButtonRenderer13 buttonRenderer { get; set; }
    }
}
