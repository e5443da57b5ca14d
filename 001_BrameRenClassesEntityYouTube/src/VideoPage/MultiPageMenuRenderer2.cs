/*
 * The multi-page menu reached through Action8: a header with a back button and title, plus
 * sections of mixed kinds.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class MultiPageMenuRenderer2
    {
        public Header2 header { get; set; }
        public List<Section2> sections { get; set; }
        public string trackingParams { get; set; }
        public string style { get; set; }
    }
}
