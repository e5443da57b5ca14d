/*
 * Prefetch data held as a list of NavigationEndpoint entries.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebPrefetchData
    {
        public List<NavigationEndpoint> navigationEndpoints { get; set; }
    }
}
