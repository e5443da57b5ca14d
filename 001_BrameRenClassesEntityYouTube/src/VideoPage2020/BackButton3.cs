/*
 * Wraps a ButtonRenderer11, whose button carries a command rather than an icon.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class BackButton3
    {
        public ButtonRenderer11 buttonRenderer { get; set; }
    }
}
