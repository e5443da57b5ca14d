/*
 * The label of a hotkey option, stored as a list of Run42 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Label5
    {
        public List<Run42> runs { get; set; }
    }
}
