/*
 * A single text run inside DescriptionLine's runs list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run32
    {
        public string text { get; set; }
    }
}
