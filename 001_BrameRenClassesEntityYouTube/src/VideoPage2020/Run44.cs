/*
 * A text run used in Text18, ButtonRenderer13's button text.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run44
    {
        public string text { get; set; }
    }
}
