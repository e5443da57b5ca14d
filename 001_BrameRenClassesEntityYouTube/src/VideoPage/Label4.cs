/*
 * The label of ToggleItemRenderer2, stored as a list of Run39 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Label4
    {
        public List<Run39> runs { get; set; }
    }
}
