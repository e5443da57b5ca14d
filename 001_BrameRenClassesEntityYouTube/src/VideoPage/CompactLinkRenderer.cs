/*
 * A menu link entry inside Item3, with icons, title, subtitle and tracking params. It has a
 * navigation endpoint and a separate service endpoint, and either of them may be left null.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class CompactLinkRenderer
    {
        public Icon9 icon { get; set; }
        public Title14 title { get; set; }
        public NavigationEndpoint22 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
        public SecondaryIcon secondaryIcon { get; set; }
        public ServiceEndpoint4 serviceEndpoint { get; set; }
        public Subtitle subtitle { get; set; }
    }
}
