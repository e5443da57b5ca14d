/*
 * Wraps the button renderer used for the topbar's skip-navigation button.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
{
    public class A11ySkipNavigationButton
    {
        public ButtonRenderer14 buttonRenderer { get; set; }
    }
}
