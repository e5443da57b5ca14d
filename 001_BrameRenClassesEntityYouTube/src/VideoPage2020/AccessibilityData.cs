/*
 * The label string reached from DefaultText through Accessibility.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData
    {
        public string label { get; set; }
    }
}
