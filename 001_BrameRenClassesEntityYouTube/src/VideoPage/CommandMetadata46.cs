/*
 * A metadata wrapper for Command5 that nests WebCommandMetadata46.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class CommandMetadata46
    {
        public WebCommandMetadata46 webCommandMetadata { get; set; }
    }
}
