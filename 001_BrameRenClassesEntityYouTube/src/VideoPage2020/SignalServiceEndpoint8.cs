/*
 * A top-level signal string plus a list of Action12 entries, each wrapping another signal.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalServiceEndpoint8
    {
        public string signal { get; set; }
        public List<Action12> actions { get; set; }
    }
}
