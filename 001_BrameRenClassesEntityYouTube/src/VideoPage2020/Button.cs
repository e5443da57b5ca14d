/*
 * The button wrapper inside the modal renderer, nesting ButtonRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Button
    {
        public ButtonRenderer buttonRenderer { get; set; }
    }
}
