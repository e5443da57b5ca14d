/*
 * A top-level signal string plus a list of Action10 entries, each with three action slots.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignalServiceEndpoint6
    {
        public string signal { get; set; }
        public List<Action10> actions { get; set; }
    }
}
