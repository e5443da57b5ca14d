/*
 * Shapes for a navigation endpoint that opens a modal. NavigationEndpoint10 reaches the button
 * through modalEndpoint, modal, modalWithTitleAndButtonRenderer and button, and each step stays
 * null when unset.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Button4
    {
        public ButtonRenderer6 buttonRenderer { get; set; }
    }

    public class ModalWithTitleAndButtonRenderer4
    {
        public Title6 title { get; set; }
        public Content5 content { get; set; }
        public Button4 button { get; set; }
    }

    public class Modal4
    {
        public ModalWithTitleAndButtonRenderer4 modalWithTitleAndButtonRenderer { get; set; }
    }

    public class ModalEndpoint4
    {
        public Modal4 modal { get; set; }
    }

    public class NavigationEndpoint10
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata15 commandMetadata { get; set; }
        public ModalEndpoint4 modalEndpoint { get; set; }

    }
}
