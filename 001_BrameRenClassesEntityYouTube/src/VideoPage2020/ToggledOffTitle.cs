/*
 * The off-state title, made of Run37 runs, for the theme toggle link.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggledOffTitle
    {
        public List<Run37> runs { get; set; }
    }
}
