/*
 * The hotkey dialog's title, stored as Run40 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Title17
    {
        public List<Run40> runs { get; set; }
    }
}
