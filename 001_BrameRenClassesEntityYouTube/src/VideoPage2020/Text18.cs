/*
 * Button text made of Run44 runs, unlike Text17's single simpleText.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Text18
    {
        public List<Run44> runs { get; set; }
    }
}
