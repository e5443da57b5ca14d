/*
 * A single-level wrapper whose only property nests the AccessibilityData31 label holder.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Accessibility21
    {
        public AccessibilityData31 accessibilityData { get; set; }
    }
}
