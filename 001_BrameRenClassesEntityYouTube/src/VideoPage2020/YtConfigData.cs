/*
 * Config data: the csn and visitorData strings, plus an int rootVisualElementType that reads zero
 * unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class YtConfigData
    {
        public string csn { get; set; }
        public string visitorData { get; set; }
        public int rootVisualElementType { get; set; }
    }
}
