/*
 * The watch target: a video ID, params and playerParams strings, and a prefetch config; the @
 * prefix on params escapes the C# keyword.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WatchEndpoint
    {
        public string videoId { get; set; }
        public string @params { get; set; }
        public string playerParams { get; set; }
        public WatchEndpointSupportedPrefetchConfig watchEndpointSupportedPrefetchConfig { get; set; }
    }
}
