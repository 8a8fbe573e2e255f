/*
 * A profile update shows the name of the person whose profile changed.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class ProfileUpdate : ConnectionUpdate
    {
    }
}
