/*
 * A menu wrapper for GetMultiPageMenuAction that nests MultiPageMenuRenderer2.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Menu2
    {
        public MultiPageMenuRenderer2 multiPageMenuRenderer { get; set; }
    }
}
