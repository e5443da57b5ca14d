/*
 * A metadata wrapper for NavigationEndpoint that nests WebCommandMetadata with its URL and page
 * type.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata
    {
        public WebCommandMetadata webCommandMetadata { get; set; }
    }
}
