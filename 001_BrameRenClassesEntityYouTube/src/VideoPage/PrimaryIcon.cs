/*
 * The leading icon name for the theme-toggle compact link.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class PrimaryIcon
    {
        public string iconType { get; set; }
    }
}
