/*
 * The menu header inside Header2, with a BackButton and a Title15 title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SimpleMenuHeaderRenderer
    {
        public BackButton backButton { get; set; }
        public Title15 title { get; set; }
    }
}
