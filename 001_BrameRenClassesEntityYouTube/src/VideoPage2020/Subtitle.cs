/*
 * A simpleText string and a Run35 list are independent, and either may be present.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Subtitle
    {
        public string simpleText { get; set; }
        public List<Run35> runs { get; set; }
    }
}
