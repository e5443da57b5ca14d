/*
 * The topbar wrapper reached from RootObject, which nests DesktopTopbarRenderer.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class Topbar
    {
        public DesktopTopbarRenderer desktopTopbarRenderer { get; set; }
    }
}
