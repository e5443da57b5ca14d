/*
 * Holds two icons, separate titles for the on and off states, and a ServiceEndpoint5 whose
 * Action11 entries lead to a Menu4.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class ToggleThemeCompactLinkRenderer
    {
        public PrimaryIcon primaryIcon { get; set; }
        public SecondaryIcon2 secondaryIcon { get; set; }
        public ToggledOnTitle toggledOnTitle { get; set; }
        public ToggledOffTitle toggledOffTitle { get; set; }
        public ServiceEndpoint5 serviceEndpoint { get; set; }
    }
}
