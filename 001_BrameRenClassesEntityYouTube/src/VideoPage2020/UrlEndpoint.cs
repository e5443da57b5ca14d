/*
 * The URL string carried by NavigationEndpoint2's URL endpoint.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class UrlEndpoint
    {
        public string url { get; set; }
    }
}
