/*
 * Wraps a MultiPageMenuRenderer3, whose sections hold only toggle items.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Menu4
    {
        public MultiPageMenuRenderer3 multiPageMenuRenderer { get; set; }
    }
}
