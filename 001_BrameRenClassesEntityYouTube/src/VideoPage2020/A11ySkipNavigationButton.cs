/*
 * Wraps one ButtonRenderer13 under buttonRenderer, which stays null when never set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class A11ySkipNavigationButton
    {
        public ButtonRenderer13 buttonRenderer { get; set; }
    }
}
