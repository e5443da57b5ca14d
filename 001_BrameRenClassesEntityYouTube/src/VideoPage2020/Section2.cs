/*
 * Two optional slots, a section renderer and a toggle item, either of which may be null.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Section2
    {
        public MultiPageMenuSectionRenderer2 multiPageMenuSectionRenderer { get; set; }
        public ToggleItemRenderer toggleItemRenderer { get; set; }
    }
}
