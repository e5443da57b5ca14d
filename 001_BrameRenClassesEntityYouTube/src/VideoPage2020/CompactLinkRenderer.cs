/*
 * Link entry with icons, a title and a subtitle; navigationEndpoint and serviceEndpoint are
 * separate optional properties, and the subtitle may carry simpleText, Run35 runs, or both.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CompactLinkRenderer
    {
        public Icon11 icon { get; set; }
        public Title13 title { get; set; }
        public NavigationEndpoint21 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
        public SecondaryIcon secondaryIcon { get; set; }
        public ServiceEndpoint4 serviceEndpoint { get; set; }
        public Subtitle subtitle { get; set; }
    }
}
