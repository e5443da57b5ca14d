/*
 * A link subtitle given as simple text, as runs, or both; either may be null.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Subtitle
    {
        public string simpleText { get; set; }
        public List<Run34> runs { get; set; }
    }
}
