/*
 * Like MultiPageMenuRenderer2, but with a Header2, no style, and Section3 entries that hold only
 * toggle items.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class MultiPageMenuRenderer3
    {
        public Header2 header { get; set; }
        public List<Section3> sections { get; set; }
        public string trackingParams { get; set; }
    }
}
