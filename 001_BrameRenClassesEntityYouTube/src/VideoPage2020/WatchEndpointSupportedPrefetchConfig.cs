/*
 * The prefetch config wrapper for WatchEndpoint, nesting PrefetchHintConfig.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WatchEndpointSupportedPrefetchConfig
    {
        public PrefetchHintConfig prefetchHintConfig { get; set; }
    }
}
