/*
 * A label made of a list of Run43 runs, used by hotkey options.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Label5
    {
        public List<Run43> runs { get; set; }
    }
}
