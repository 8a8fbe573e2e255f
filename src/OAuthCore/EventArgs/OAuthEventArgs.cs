/*
 * Fixes the OAuth result payload so the response is carried as a string.
 */
namespace SocialNetworkApp.OAuthCore.EventArgs
{
    public class OAuthEventArgs : BaseEventArgs<string>
    {
    }
}
