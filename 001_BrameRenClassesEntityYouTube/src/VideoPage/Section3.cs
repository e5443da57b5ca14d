/*
 * A section of MultiPageMenuRenderer3 that wraps only a ToggleItemRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Section3
    {
        public ToggleItemRenderer2 toggleItemRenderer { get; set; }
    }
}
