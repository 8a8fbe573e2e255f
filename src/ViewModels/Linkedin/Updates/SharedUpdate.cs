/*
 * A shared item shows the name of the person who shared it.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class SharedUpdate : ConnectionUpdate
    {
    }
}
