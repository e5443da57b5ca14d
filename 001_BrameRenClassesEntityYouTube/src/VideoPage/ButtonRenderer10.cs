/*
 * An icon button renderer used by BackButton2. It carries its accessibility text twice: flat
 * through Accessibility20 and nested through AccessibilityData29.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ButtonRenderer10
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Icon11 icon { get; set; }
        public Accessibility20 accessibility { get; set; }
        public string trackingParams { get; set; }
        public AccessibilityData29 accessibilityData { get; set; }
    }
}
