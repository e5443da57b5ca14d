/*
 * Keeps relatedVideoArgs as one raw string, which nothing here parses.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebWatchNextResponseExtensionData
    {
        public string relatedVideoArgs { get; set; }
    }
}
