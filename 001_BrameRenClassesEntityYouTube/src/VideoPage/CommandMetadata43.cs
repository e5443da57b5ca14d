/*
 * A metadata wrapper for ServiceEndpoint5 that nests WebCommandMetadata43.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class CommandMetadata43
    {
        public WebCommandMetadata43 webCommandMetadata { get; set; }
    }
}
