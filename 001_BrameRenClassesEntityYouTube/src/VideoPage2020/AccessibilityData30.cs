/*
 * Label holder reached through Accessibility21's accessibilityData property; null when unset.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData30
    {
        public string label { get; set; }
    }
}
