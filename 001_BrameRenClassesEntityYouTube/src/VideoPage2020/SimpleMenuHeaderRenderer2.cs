/*
 * A header that pairs a BackButton2 with a Title15 made of text runs.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SimpleMenuHeaderRenderer2
    {
        public BackButton2 backButton { get; set; }
        public Title15 title { get; set; }
    }
}
