/*
 * The short view count text held in VideoViewCountRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ShortViewCount
    {
        public string simpleText { get; set; }
    }
}
