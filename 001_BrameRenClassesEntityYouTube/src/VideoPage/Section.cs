/*
 * A section of MultiPageMenuRenderer that wraps one section renderer holding items.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Section
    {
        public MultiPageMenuSectionRenderer multiPageMenuSectionRenderer { get; set; }
    }
}
