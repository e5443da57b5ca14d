/*
 * A section of MultiPageMenuRenderer2 with two slots: a section renderer without items and a
 * toggle item.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Section2
    {
        public MultiPageMenuSectionRenderer2 multiPageMenuSectionRenderer { get; set; }
        public ToggleItemRenderer toggleItemRenderer { get; set; }
    }
}
