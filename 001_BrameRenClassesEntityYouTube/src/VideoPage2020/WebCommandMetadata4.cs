/*
 * Metadata that holds only the ignoreNavigation flag, which reads false unless set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class WebCommandMetadata4
    {
        public bool ignoreNavigation { get; set; }
    }
}
