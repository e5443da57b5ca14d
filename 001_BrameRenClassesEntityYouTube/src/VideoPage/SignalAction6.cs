/*
 * The signal string held by ToggleOnAction2 for ToggleItemRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalAction6
    {
        public string signal { get; set; }
    }
}
