/*
 * A hotkey section's title, stored as Run41 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Title18
    {
        public List<Run41> runs { get; set; }
    }
}
