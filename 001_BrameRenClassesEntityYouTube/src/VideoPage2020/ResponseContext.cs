/*
 * The response context: per-service lists of tracking parameters, plus web extension data with
 * config values and prefetch endpoints.
 */
using System.Collections.Generic;

namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ResponseContext
    {
        public List<ServiceTrackingParam> serviceTrackingParams { get; set; }
        public WebResponseContextExtensionData webResponseContextExtensionData { get; set; }
    }
}
