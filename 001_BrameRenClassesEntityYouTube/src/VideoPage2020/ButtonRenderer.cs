/*
 * The modal's button renderer: style, size, a simple-text caption, a sign-in navigation endpoint
 * and tracking params. isDisabled reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ButtonRenderer
    {
        public string style { get; set; }
        public string size { get; set; }
        public bool isDisabled { get; set; }
        public Text2 text { get; set; }
        public NavigationEndpoint3 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
    }
}
