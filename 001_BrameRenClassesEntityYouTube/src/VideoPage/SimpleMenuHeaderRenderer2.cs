/*
 * The menu header inside Header3, with a BackButton2 and a run-based Title16 title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SimpleMenuHeaderRenderer2
    {
        public BackButton2 backButton { get; set; }
        public Title16 title { get; set; }
    }
}
