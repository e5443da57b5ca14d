/*
 * The label string reached from ToggledText through Accessibility2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData2
    {
        public string label { get; set; }
    }
}
