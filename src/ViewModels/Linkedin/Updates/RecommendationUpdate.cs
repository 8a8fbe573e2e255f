/*
 * A recommendation update shows the name of the person it is about.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class RecommendationUpdate : ConnectionUpdate
    {
    }
}
