/*
 * A wrapper that nests VideoViewCountRenderer with both forms of the view count.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ViewCount
    {
        public VideoViewCountRenderer videoViewCountRenderer { get; set; }
    }
}
