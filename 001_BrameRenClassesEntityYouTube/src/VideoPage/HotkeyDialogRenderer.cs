/*
 * The keyboard shortcut dialog: a run-based title, a list of Section4 entries that each wrap one
 * option group, and a dismiss button.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class HotkeyDialogRenderer
    {
        public Title17 title { get; set; }
        public List<Section4> sections { get; set; }
        public DismissButton dismissButton { get; set; }
        public string trackingParams { get; set; }
    }
}
