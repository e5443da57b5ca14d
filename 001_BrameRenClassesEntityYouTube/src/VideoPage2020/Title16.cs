/*
 * The hotkey dialog's title, made of Run41 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Title16
    {
        public List<Run41> runs { get; set; }
    }
}
