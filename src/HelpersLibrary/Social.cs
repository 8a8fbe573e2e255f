/*
 * The networks in the order of the network list on the ChooseSocial page.
 */
namespace SocialNetworkApp.HelpersLibrary
{
    public enum Social
    {
        Facebook = 0,
        Linkedin = 1,
        Twitter = 2
    }
}
