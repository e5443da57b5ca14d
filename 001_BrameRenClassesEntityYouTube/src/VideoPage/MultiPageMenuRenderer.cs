/*
 * A multi-page menu with no header: sections of link items, plus tracking params and a style
 * string.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class MultiPageMenuRenderer
    {
        public List<Section> sections { get; set; }
        public string trackingParams { get; set; }
        public string style { get; set; }
    }
}
