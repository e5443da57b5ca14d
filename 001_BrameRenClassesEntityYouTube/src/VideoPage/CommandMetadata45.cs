/*
 * A metadata wrapper for Command4 that nests WebCommandMetadata45.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class CommandMetadata45
    {
        public WebCommandMetadata45 webCommandMetadata { get; set; }
    }
}
