/*
 * Holds only a ToggleItemRenderer2, the variant that has a toggled flag.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Section3
    {
        public ToggleItemRenderer2 toggleItemRenderer { get; set; }
    }
}
