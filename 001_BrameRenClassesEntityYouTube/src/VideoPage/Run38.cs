/*
 * A single text run inside DescriptionLine2's runs list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Run38
    {
        public string text { get; set; }
    }
}
