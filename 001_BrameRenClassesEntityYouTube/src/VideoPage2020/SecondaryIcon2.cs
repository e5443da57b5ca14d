/*
 * A single iconType string for ToggleThemeCompactLinkRenderer's secondary icon.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SecondaryIcon2
    {
        public string iconType { get; set; }
    }
}
