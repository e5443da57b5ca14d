/*
 * Wraps the text-only ButtonRenderer10, which has no command.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class DismissButton
    {
        public ButtonRenderer10 buttonRenderer { get; set; }
    }
}
