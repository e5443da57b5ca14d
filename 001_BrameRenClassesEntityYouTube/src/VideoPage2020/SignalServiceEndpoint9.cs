/*
 * A top-level signal string plus a list of Action13 entries, each wrapping another signal.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalServiceEndpoint9
    {
        public string signal { get; set; }
        public List<Action13> actions { get; set; }
    }
}
