/*
 * Single-property wrapper around WebCommandMetadata45, which holds a url and a sendPost flag.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata45
    {
        public WebCommandMetadata45 webCommandMetadata { get; set; }
    }
}
