/*
 * The menu item's text, stored as a list of Run2 runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Text
    {
        public List<Run2> runs { get; set; }
    }
}
