/*
 * A text run used in Label5, each hotkey option's label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run43
    {
        public string text { get; set; }
    }
}
