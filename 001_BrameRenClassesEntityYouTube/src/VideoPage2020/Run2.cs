/*
 * A single text run inside Text, the menu item's text.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run2
    {
        public string text { get; set; }
    }
}
