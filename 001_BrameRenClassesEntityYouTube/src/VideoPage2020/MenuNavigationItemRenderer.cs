/*
 * A menu entry with run-based text, an icon, tracking params, and a NavigationEndpoint2 that
 * carries either a modal or a URL endpoint.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class MenuNavigationItemRenderer
    {
        public Text text { get; set; }
        public Icon icon { get; set; }
        public NavigationEndpoint2 navigationEndpoint { get; set; }
        public string trackingParams { get; set; }
    }
}
