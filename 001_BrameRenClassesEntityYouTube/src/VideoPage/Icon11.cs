/*
 * Holds the iconType name string used by ButtonRenderer10.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Icon11
    {
        public string iconType { get; set; }
    }
}
