/*
 * A description line of ToggleItemRenderer, stored as a list of Run32 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class DescriptionLine
    {
        public List<Run32> runs { get; set; }
    }
}
