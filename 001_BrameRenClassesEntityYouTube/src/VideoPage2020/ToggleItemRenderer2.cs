/*
 * A toggle entry whose on and off actions wrap SignalAction5 and SignalAction6; its toggled flag
 * reads false both when set false and when never set.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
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
