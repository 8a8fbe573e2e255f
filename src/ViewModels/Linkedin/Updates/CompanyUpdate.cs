/*
 * A company update shows no text, only its time, as a jobs update does: its content holds no entity read here.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class CompanyUpdate : JobsUpdate
    {
    }
}
