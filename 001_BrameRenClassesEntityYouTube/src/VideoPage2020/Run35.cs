/*
 * A text run with a deemphasize flag, which reads false when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run35
    {
        public string text { get; set; }
        public bool deemphasize { get; set; }
    }
}
