/*
 * Innermost node of the AccessibilityData28 chain, carrying one label string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData29
    {
        public string label { get; set; }
    }
}
