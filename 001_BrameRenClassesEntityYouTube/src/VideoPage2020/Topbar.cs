/*
 * Wraps a DesktopTopbarRenderer and is reached from RootObject's topbar property.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Topbar
    {
        public DesktopTopbarRenderer desktopTopbarRenderer { get; set; }
    }
}
