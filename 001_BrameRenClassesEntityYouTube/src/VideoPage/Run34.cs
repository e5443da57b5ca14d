/*
 * A subtitle text run with a deemphasize flag that reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run34
    {
        public string text { get; set; }
        public bool deemphasize { get; set; }
    }
}
