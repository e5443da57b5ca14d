/*
 * A single text run in Label3, the label of ToggleItemRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run33
    {
        public string text { get; set; }
    }
}
