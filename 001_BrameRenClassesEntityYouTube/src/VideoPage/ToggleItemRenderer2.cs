/*
 * A toggle entry used by Section3, shaped like ToggleItemRenderer but built on its own run and
 * action classes. Its toggled flag reads false unless set.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleItemRenderer2
    {
        public List<DescriptionLine2> descriptionLines { get; set; }
        public Label4 label { get; set; }
        public List<ToggleOnAction2> toggleOnActions { get; set; }
        public List<ToggleOffAction2> toggleOffActions { get; set; }
        public bool toggled { get; set; }
    }
}
