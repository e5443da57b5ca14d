/*
 * A metadata wrapper for NavigationEndpoint3 that nests WebCommandMetadata3.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata3
    {
        public WebCommandMetadata3 webCommandMetadata { get; set; }
    }
}
