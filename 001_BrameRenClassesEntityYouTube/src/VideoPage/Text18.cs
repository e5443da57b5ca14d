/*
 * The skip-navigation button's caption, stored as a list of Run43 runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Text18
    {
        public List<Run43> runs { get; set; }
    }
}
