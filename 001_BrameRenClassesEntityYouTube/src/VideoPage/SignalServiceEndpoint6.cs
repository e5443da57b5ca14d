/*
 * The signal endpoint of Command3: a signal string plus a list of Action10 entries.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class SignalServiceEndpoint6
    {
        public string signal { get; set; }
        public List<Action10> actions { get; set; }
    }
}
