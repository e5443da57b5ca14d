/*
 * A title stored as a list of Run text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Title
    {
        public List<Run> runs { get; set; }
    }
}
