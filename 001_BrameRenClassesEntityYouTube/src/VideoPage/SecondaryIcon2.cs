/*
 * The trailing icon name for the theme-toggle compact link.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SecondaryIcon2
    {
        public string iconType { get; set; }
    }
}
