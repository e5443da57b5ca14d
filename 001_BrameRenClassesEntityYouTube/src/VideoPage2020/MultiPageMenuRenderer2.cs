/*
 * A menu built from a Header and Section2 entries, each of which holds a section renderer, a
 * toggle item, or both.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class MultiPageMenuRenderer2
    {
        public Header header { get; set; }
        public List<Section2> sections { get; set; }
        public string trackingParams { get; set; }
        public string style { get; set; }
    }
}
