/*
 * The icon name string for the default state.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class DefaultIcon
    {
        public string iconType { get; set; }
    }
}
