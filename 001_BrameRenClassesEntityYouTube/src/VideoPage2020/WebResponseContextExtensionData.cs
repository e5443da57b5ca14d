/*
 * The web extension of ResponseContext, holding config data and prefetch navigation endpoints.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebResponseContextExtensionData
    {
        public YtConfigData ytConfigData { get; set; }
        public WebPrefetchData webPrefetchData { get; set; }
    }
}
