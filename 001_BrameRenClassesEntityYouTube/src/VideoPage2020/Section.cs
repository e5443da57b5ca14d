/*
 * Wraps a MultiPageMenuSectionRenderer, which lists Item4 link entries.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Section
    {
        public MultiPageMenuSectionRenderer multiPageMenuSectionRenderer { get; set; }
    }
}
