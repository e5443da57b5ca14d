/*
 * A back-button wrapper used by SimpleMenuHeaderRenderer2, holding ButtonRenderer10.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class BackButton2
    {
        public ButtonRenderer10 buttonRenderer { get; set; }
    }
}
