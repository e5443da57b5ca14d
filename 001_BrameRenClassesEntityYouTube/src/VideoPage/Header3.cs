/*
 * A header wrapper for MultiPageMenuRenderer3 that nests SimpleMenuHeaderRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Header3
    {
        public SimpleMenuHeaderRenderer2 simpleMenuHeaderRenderer { get; set; }
    }
}
