/*
 * A view count renderer holding both the full and the short view count text.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class VideoViewCountRenderer
    {
        public ViewCount2 viewCount { get; set; }
        public ShortViewCount shortViewCount { get; set; }
    }
}
