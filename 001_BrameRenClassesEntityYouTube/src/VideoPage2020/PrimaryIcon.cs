/*
 * A single iconType string, used as the theme toggle link's primary icon.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class PrimaryIcon
    {
        public string iconType { get; set; }
    }
}
