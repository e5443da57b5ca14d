/*
 * Extension data on RootObject, holding only the relatedVideoArgs string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class WebWatchNextResponseExtensionData
    {
        public string relatedVideoArgs { get; set; }
    }
}
