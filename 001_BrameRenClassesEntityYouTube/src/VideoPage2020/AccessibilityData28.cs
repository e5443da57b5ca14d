/*
 * Despite its name, holds no label itself, only an AccessibilityData29 wrapper.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class AccessibilityData28
    {
        public AccessibilityData29 accessibilityData { get; set; }
    }
}
