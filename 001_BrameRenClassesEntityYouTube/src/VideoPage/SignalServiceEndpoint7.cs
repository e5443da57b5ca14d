/*
 * The signal endpoint of Command4: a signal string plus a list of Action11 entries.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalServiceEndpoint7
    {
        public string signal { get; set; }
        public List<Action11> actions { get; set; }
    }
}
