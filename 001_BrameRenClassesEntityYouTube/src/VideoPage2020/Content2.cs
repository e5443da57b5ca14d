/*
 * The modal's body text, stored as a list of Run3 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Content2
    {
        public List<Run3> runs { get; set; }
    }
}
