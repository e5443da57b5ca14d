/*
 * A style holder for the toggled state, with a single styleType string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggledStyle
    {
        public string styleType { get; set; }
    }
}
