/*
 * Wraps a SimpleMenuHeaderRenderer2, which pairs a back button with a title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Header2
    {
        public SimpleMenuHeaderRenderer2 simpleMenuHeaderRenderer { get; set; }
    }
}
