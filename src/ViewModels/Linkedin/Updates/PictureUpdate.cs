/*
 * A picture update shows the name of the person whose picture changed.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class PictureUpdate : ConnectionUpdate
    {
    }
}
