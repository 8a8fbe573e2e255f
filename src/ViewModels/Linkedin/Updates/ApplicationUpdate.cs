/*
 * An application update shows the name of the person who used the application.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class ApplicationUpdate : ConnectionUpdate
    {
    }
}
