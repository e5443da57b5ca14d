/*
 * Single-property wrapper around WebCommandMetadata46, which holds a url and a sendPost flag.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata46
    {
        public WebCommandMetadata46 webCommandMetadata { get; set; }
    }
}
