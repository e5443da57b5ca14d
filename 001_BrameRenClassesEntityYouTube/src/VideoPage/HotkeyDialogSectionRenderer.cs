/*
 * A titled group of shortcut rows, where each Option wraps one HotkeyDialogSectionOptionRenderer.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class HotkeyDialogSectionRenderer
    {
        public Title18 title { get; set; }
        public List<Option> options { get; set; }
    }
}
