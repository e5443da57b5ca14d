/*
 * The modal button's navigation: tracking params, metadata with a URL and rootVe, and a sign-in
 * endpoint.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class NavigationEndpoint3
    {
        public string clickTrackingParams { get; set; }
        public CommandMetadata3 commandMetadata { get; set; }
        public SignInEndpoint signInEndpoint { get; set; }
    }
}
