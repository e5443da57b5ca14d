/*
 * A menu section with no items, used by Section2. It carries tracking params and a web extension
 * holding a page string and two flags; both flags read false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class WebMultiPageMenuSectionRendererExtension
    {
        public bool hack { get; set; }
        public string page { get; set; }
        public bool inlined { get; set; }
    }

    public class MultiPageMenuSectionRenderer2
    {
        public string trackingParams { get; set; }
        public WebMultiPageMenuSectionRendererExtension webMultiPageMenuSectionRendererExtension { get; set; }
    }
}
