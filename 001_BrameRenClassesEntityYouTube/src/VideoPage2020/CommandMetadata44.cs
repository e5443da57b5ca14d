/*
 * Single-property wrapper around WebCommandMetadata44, which holds a url and a sendPost flag.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class CommandMetadata44
    {
        public WebCommandMetadata44 webCommandMetadata { get; set; }
    }
}
