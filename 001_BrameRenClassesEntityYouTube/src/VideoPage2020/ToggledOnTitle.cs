/*
 * The on-state title, made of Run36 runs, for the theme toggle link.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggledOnTitle
    {
        public List<Run36> runs { get; set; }
    }
}
