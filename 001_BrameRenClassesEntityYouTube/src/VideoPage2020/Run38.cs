/*
 * A text run used in Title15, the simple menu header's title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run38
    {
        public string text { get; set; }
    }
}
