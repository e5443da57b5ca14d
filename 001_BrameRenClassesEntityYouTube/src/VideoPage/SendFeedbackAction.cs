/*
 * The feedback action slot of Action8, holding only a bucket string.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SendFeedbackAction
    {
        public string bucket { get; set; }
    }
}
