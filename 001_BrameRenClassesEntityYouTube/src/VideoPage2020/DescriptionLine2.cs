/*
 * One description line, made of a list of Run39 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class DescriptionLine2
    {
        public List<Run39> runs { get; set; }
    }
}
