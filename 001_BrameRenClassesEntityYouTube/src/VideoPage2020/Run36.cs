/*
 * A text run for ToggledOnTitle that holds only its text string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run36
    {
        public string text { get; set; }
    }
}
