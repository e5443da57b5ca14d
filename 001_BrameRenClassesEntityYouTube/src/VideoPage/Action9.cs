/*
 * An action entry in SignalServiceEndpoint5's list, holding a multi-page menu request.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Action9
    {
        public GetMultiPageMenuAction2 getMultiPageMenuAction { get; set; }
    }
}
