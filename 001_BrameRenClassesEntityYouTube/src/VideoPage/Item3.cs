/*
 * A menu item slot in which a plain compact link and a theme-toggle link may each be set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Item3
    {
        public CompactLinkRenderer compactLinkRenderer { get; set; }
        public ToggleThemeCompactLinkRenderer toggleThemeCompactLinkRenderer { get; set; }
    }
}
