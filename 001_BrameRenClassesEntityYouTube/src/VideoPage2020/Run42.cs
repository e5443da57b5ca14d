/*
 * A text run used in Title17, each hotkey section's title.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run42
    {
        public string text { get; set; }
    }
}
