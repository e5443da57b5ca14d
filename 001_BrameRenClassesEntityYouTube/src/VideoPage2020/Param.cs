/*
 * A key and value string pair within a ServiceTrackingParam's list.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Param
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
