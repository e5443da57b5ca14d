/*
 * The signal endpoint of ServiceEndpoint4: a signal string plus a list of Action8 entries.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalServiceEndpoint4
    {
        public string signal { get; set; }
        public List<Action8> actions { get; set; }
    }
}
