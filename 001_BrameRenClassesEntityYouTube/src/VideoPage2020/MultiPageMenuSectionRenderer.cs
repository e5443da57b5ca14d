/*
 * Lists Item4 link entries plus tracking parameters and is used by Section's
 * multiPageMenuSectionRenderer.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class MultiPageMenuSectionRenderer
    {
        public List<Item4> items { get; set; }
        public string trackingParams { get; set; }
    }
}
