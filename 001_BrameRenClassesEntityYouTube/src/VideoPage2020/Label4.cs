/*
 * A label made of a list of Run40 runs, used by ToggleItemRenderer2.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Label4
    {
        public List<Run40> runs { get; set; }
    }
}
