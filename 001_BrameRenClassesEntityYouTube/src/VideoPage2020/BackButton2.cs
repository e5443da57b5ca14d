/*
 * Wraps a ButtonRenderer9 and serves as SimpleMenuHeaderRenderer2's backButton.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class BackButton2
    {
        public ButtonRenderer9 buttonRenderer { get; set; }
    }
}
