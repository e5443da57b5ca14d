/*
 * Holds one plain label string used as a button's accessibility text.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Accessibility20
    {
        public string label { get; set; }
    }
}
