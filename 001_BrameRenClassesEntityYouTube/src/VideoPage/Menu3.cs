/*
 * A menu wrapper for GetMultiPageMenuAction2 that nests MultiPageMenuRenderer3.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Menu3
    {
        public MultiPageMenuRenderer3 multiPageMenuRenderer { get; set; }
    }
}
