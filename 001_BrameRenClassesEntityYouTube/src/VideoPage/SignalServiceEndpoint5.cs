/*
 * The signal endpoint of ServiceEndpoint5: a signal string plus a list of Action9 entries.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalServiceEndpoint5
    {
        public string signal { get; set; }
        public List<Action9> actions { get; set; }
    }
}
