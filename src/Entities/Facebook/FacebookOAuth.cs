/*
 * Holds the Facebook app credentials and the OAuth and Graph addresses. The authorize URL asks for
 * the listed permissions, and the code returned from it must go into Code before the access-token
 * URL carries a usable exchange. Both URLs send the same redirect address, which the exchange
 * requires to match.
 */
using System.ComponentModel;

namespace SocialNetworkApp.Entities.Facebook
{
    public class FacebookOAuth
    {
        public string ClientId = "YOUR_FACEBOOK_APP_ID";
        public string ApplicationSecret = "YOUR_FACEBOOK_APP_SECRET";
        /// <summary>
        /// Comma-separated permission names, placed as they are into the scope value of the
        /// authorize URL.
        /// </summary>
        public string Scope = "publish_stream, offline_access, read_stream, user_status";

        public string Token { get; set; }
        public string Code { get; set; }

        [Description("url to get the access token")]
        public string AccessTokenUrl 
        {
            get
            {
                return string.Format("https://graph.facebook.com/oauth/access_token?client_id={0}&redirect_uri={1}&client_secret={2}&code={3}&type=web_server",
                    ClientId, "http://www.google.fr/", ApplicationSecret, Code);
            }
        }

        [Description("url to authenticate the user")]
        public string AuthoriseTokenUrl
        {
            get
            {
                return string.Format("https://graph.facebook.com/oauth/authorize?client_id={0}&redirect_uri={1}&scope={2}",
                    ClientId, "http://www.google.fr/", Scope);
            }
        }

        [Description("url to authenticate the user")]
        public string PostUpdateUrl
        {
            get { return "https://graph.facebook.com/me/feed"; }
        }

        public string MessageCommentUrl
        {
            // Uses comment as the id of the item to comment on; while it is null the path segment
            // is empty.
            get { return string.Format("https://graph.facebook.com/{0}/comments", comment); }
        }

        public string comment { get; set; }
    }
}
