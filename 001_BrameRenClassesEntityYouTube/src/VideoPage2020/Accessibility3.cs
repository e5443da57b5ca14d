/*
 * A flat accessibility label string, with no inner data wrapper.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Accessibility3
    {
        public string label { get; set; }
    }
}
