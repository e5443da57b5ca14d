/*
 * A text run for ToggledOffTitle that holds only its text string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run37
    {
        public string text { get; set; }
    }
}
