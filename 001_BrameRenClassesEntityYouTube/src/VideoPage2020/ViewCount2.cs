/*
 * The full view count text held in VideoViewCountRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ViewCount2
    {
        public string simpleText { get; set; }
    }
}
