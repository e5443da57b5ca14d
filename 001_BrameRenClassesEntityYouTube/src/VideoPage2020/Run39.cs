/*
 * A text run used in DescriptionLine2 for toggle item descriptions.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class Run39
    {
        public string text { get; set; }
    }
}
