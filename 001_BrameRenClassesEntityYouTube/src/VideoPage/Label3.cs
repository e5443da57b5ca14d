/*
 * The label of ToggleItemRenderer, stored as a list of Run33 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Label3
    {
        public List<Run33> runs { get; set; }
    }
}
