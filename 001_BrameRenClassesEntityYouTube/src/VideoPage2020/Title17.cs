/*
 * A hotkey section's title, made of Run42 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Title17
    {
        public List<Run42> runs { get; set; }
    }
}
