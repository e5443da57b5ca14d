/*
 * Has a CompactLinkRenderer slot and a ToggleThemeCompactLinkRenderer slot; nothing stops both or
 * neither being set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Item4
    {
        public CompactLinkRenderer compactLinkRenderer { get; set; }
        public ToggleThemeCompactLinkRenderer toggleThemeCompactLinkRenderer { get; set; }
    }
}
