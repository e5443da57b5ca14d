/*
 * A tracking entry that names a service along with its list of key-value Param pairs; the @ prefix
 * on params escapes the C# keyword.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ServiceTrackingParam
    {
        public string service { get; set; }
        public List<Param> @params { get; set; }
    }
}
