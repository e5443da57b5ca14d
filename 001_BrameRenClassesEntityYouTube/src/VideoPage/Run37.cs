/*
 * A single text run of Title16, the title in SimpleMenuHeaderRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run37
    {
        public string text { get; set; }
    }
}
