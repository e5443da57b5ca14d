/*
 * The theme link's toggled-on title, stored as Run35 text runs.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggledOnTitle
    {
        public List<Run35> runs { get; set; }
    }
}
