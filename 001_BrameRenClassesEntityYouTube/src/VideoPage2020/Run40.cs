/*
 * A text run used in Label4, the ToggleItemRenderer2 label.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run40
    {
        public string text { get; set; }
    }
}
