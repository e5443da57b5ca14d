/*
 * Carries only a GetMultiPageMenuAction2, distinct from Action10's GetMultiPageMenuAction.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Action11
    {
        public GetMultiPageMenuAction2 getMultiPageMenuAction { get; set; }
    }
}
