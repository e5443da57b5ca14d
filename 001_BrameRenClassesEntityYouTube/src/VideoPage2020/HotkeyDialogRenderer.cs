/*
 * Top of the hotkey dialog tree, which runs from Section4 to HotkeyDialogSectionRenderer to Option
 * to HotkeyDialogSectionOptionRenderer, with a separate dismiss button.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class HotkeyDialogRenderer
    {
        public Title16 title { get; set; }
        public List<Section4> sections { get; set; }
        public DismissButton dismissButton { get; set; }
        public string trackingParams { get; set; }
    }
}
