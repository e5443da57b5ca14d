/*
 * A single text run inside Content2, the modal's body.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run3
    {
        public string text { get; set; }
    }
}
