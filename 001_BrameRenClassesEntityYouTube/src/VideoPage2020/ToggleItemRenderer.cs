/*
 * A toggle entry with description lines, a label and separate on and off action lists; unlike
 * ToggleItemRenderer2, it has no toggled flag.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggleItemRenderer
    {
        public List<DescriptionLine> descriptionLines { get; set; }
        public Label3 label { get; set; }
        public List<ToggleOnAction> toggleOnActions { get; set; }
        public List<ToggleOffAction> toggleOffActions { get; set; }
    }
}
