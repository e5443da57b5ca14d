/*
 * A header wrapper for MultiPageMenuRenderer2 that nests SimpleMenuHeaderRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Header2
    {
        public SimpleMenuHeaderRenderer simpleMenuHeaderRenderer { get; set; }
    }
}
