/*
 * A top-level signal string plus a list of Action14 entries, each wrapping another signal.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalServiceEndpoint10
    {
        public string signal { get; set; }
        public List<Action14> actions { get; set; }
    }
}
