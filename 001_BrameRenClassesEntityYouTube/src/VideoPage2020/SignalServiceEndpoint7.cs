/*
 * A top-level signal string plus a list of Action11 entries, each carrying a menu action.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalServiceEndpoint7
    {
        public string signal { get; set; }
        public List<Action11> actions { get; set; }
    }
}
