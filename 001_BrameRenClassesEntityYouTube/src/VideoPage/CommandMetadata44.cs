/*
 * A metadata wrapper for Command3 that nests WebCommandMetadata44.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class CommandMetadata44
    {
        public WebCommandMetadata44 webCommandMetadata { get; set; }
    }
}
