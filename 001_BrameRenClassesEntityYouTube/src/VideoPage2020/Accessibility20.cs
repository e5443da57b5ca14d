/*
 * Holds a single label string directly, unlike the nested accessibilityData wrappers.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Accessibility20
    {
        public string label { get; set; }
    }
}
