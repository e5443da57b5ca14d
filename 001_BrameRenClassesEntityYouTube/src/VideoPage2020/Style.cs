/*
 * A style holder with a single styleType string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Style
    {
        public string styleType { get; set; }
    }
}
