/*
 * The multi-page menu reached through Action9: a header, sections that hold only toggles, and
 * tracking params.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class MultiPageMenuRenderer3
    {
        public Header3 header { get; set; }
        public List<Section3> sections { get; set; }
        public string trackingParams { get; set; }
    }
}
