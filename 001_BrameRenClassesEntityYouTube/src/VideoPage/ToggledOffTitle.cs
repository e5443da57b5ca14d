/*
 * The theme link's toggled-off title, stored as Run36 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggledOffTitle
    {
        public List<Run36> runs { get; set; }
    }
}
