/*
 * Icon button whose accessibility appears twice, as Accessibility20's flat label and
 * AccessibilityData28's nested one; the two are set independently.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer9
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Icon13 icon { get; set; }
        public Accessibility20 accessibility { get; set; }
        public string trackingParams { get; set; }
        public AccessibilityData28 accessibilityData { get; set; }
    }
}
