/*
 * The modal endpoint of NavigationEndpoint2, wrapping a Modal.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ModalEndpoint
    {
        public Modal modal { get; set; }
    }
}
