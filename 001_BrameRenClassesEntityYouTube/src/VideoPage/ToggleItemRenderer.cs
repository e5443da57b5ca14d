/*
 * A toggle menu entry used by Section2. It has a label and description lines, plus separate action
 * lists for switching on and for switching off.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class ToggleItemRenderer
    {
        public List<DescriptionLine> descriptionLines { get; set; }
        public Label3 label { get; set; }
        public List<ToggleOnAction> toggleOnActions { get; set; }
        public List<ToggleOffAction> toggleOffActions { get; set; }
    }
}
