/*
 * Groups Option entries under a Title17; options is null, not empty, when never set.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class HotkeyDialogSectionRenderer
    {
        public Title17 title { get; set; }
        public List<Option> options { get; set; }
    }
}
