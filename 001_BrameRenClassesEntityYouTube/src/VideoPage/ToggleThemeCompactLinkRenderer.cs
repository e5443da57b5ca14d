/*
 * A theme-toggle menu link with primary and secondary icons, separate titles for the toggled-on
 * and toggled-off states, and a service endpoint.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage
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
