/*
 * Holds one iconType string and is used by ButtonRenderer9's icon property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Icon13
    {
        public string iconType { get; set; }
    }
}
