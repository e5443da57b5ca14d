/*
 * A single text run inside Title's runs list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run
    {
        public string text { get; set; }
    }
}
