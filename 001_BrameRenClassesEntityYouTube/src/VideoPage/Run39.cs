/*
 * A single text run in Label4, the label of ToggleItemRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run39
    {
        public string text { get; set; }
    }
}
