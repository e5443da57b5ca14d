/*
 * A section of MultiPageMenuRenderer, holding Item3 link entries and tracking params.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class MultiPageMenuSectionRenderer
    {
        public List<Item3> items { get; set; }
        public string trackingParams { get; set; }
    }
}
