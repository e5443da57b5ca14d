/*
 * A title made of Run38 text runs, used by SimpleMenuHeaderRenderer2.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Title15
    {
        public List<Run38> runs { get; set; }
    }
}
