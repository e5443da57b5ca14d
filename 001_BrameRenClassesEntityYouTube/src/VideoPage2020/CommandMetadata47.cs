/*
 * Single-property wrapper around WebCommandMetadata47, which holds a url and a sendPost flag.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata47
    {
        public WebCommandMetadata47 webCommandMetadata { get; set; }
    }
}
