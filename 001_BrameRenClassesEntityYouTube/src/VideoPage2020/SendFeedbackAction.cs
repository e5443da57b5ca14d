/*
 * Holds one bucket string and fills the third optional slot of Action10.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SendFeedbackAction
    {
        public string bucket { get; set; }
    }
}
