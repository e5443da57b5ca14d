/*
 * The modal's contents: a simple-text title, a run-based body and one button wrapper.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ModalWithTitleAndButtonRenderer
    {
        public Title2 title { get; set; }
        public Content2 content { get; set; }
        public Button button { get; set; }
    }
}
