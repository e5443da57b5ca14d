/*
 * The label string reached from TopbarMenuButtonRenderer through its Accessibility21 wrapper.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class AccessibilityData31
    {
        public string label { get; set; }
    }
}
