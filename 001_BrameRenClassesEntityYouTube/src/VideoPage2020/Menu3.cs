/*
 * Wraps a MultiPageMenuRenderer2, the menu variant with a header, sections and a style.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Menu3
    {
        public MultiPageMenuRenderer2 multiPageMenuRenderer { get; set; }
    }
}
