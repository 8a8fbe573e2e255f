/*
 * A status to post to the user's Facebook feed, as the form body of Graph's POST.
 */
using System.Net;

namespace SocialNetworkApp.Entities.Facebook
{
    public class Post
    {
        public string TheMessage { get; set; }

        /// <summary>
        /// The URL-encoded form body: the message and the access token.
        /// </summary>
        public string GetPostParameters(string token)
        {
            return string.Format("message={0}&access_token={1}", HttpUtility.UrlEncode(TheMessage), HttpUtility.UrlEncode(token));
        }
    }
}
