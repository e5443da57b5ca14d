/*
 * A modal wrapper that nests a ModalWithTitleAndButtonRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Modal
    {
        public ModalWithTitleAndButtonRenderer modalWithTitleAndButtonRenderer { get; set; }
    }
}
