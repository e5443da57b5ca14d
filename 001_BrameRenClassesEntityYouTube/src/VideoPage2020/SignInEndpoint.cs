/*
 * The sign-in endpoint of NavigationEndpoint3, holding the hack flag, which reads false unless
 * set.
 */
namespace BrameRen.Classes.Entity.YouTube.VideoPage2020
{
    public class SignInEndpoint
    {
        public bool hack { get; set; }
    }
}
