/*
 * The header title for SimpleMenuHeaderRenderer2, stored as Run37 runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Title16
    {
        public List<Run37> runs { get; set; }
    }
}
