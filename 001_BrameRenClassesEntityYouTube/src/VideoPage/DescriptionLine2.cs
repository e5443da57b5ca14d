/*
 * A description line of ToggleItemRenderer2, stored as a list of Run38 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class DescriptionLine2
    {
        public List<Run38> runs { get; set; }
    }
}
