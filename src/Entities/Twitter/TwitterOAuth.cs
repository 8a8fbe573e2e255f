/*
 * Holds the Twitter OAuth endpoints and credentials, and the signed-in user's name and id. The
 * URLs are rebuilt on every read from the current Token and Verifier, so each value must be set
 * before reading the URL that uses it.
 */
namespace SocialNetworkApp.Entities.Twitter
{
    public class TwitterOAuth
    {
        public string RequestTokenUrl
        {
            get
            {
                return string.Format("https://api.twitter.com/oauth/request_token?oauth_callback={0}", "http://www.google.fr/");
            }
        }

        public string AccessTokenUrl
        {
            get
            {
                return string.Format("https://api.twitter.com/oauth/access_token?oauth_verifier={0}", Verifier);
            }
        }

        public string AuthenticationUrl
        {
            get
            {
                return string.Format("https://api.twitter.com/oauth/authorize?oauth_token={0}", Token);
            }
        }

        /// <summary>
        /// The {0} placeholder takes the message, URL-encoded.
        /// </summary>
        public string StatusUpdateUrl
        {
            get
            {
                return "http://api.twitter.com/1/statuses/update.xml?status={0}";
            }
        }

        public string ConsumerKey
        {
            get
            {
                return "YOUR_TWITTER_CONSUMER_KEY";
            }
        }

        public string ConsumerSecret
        {
            get
            {
                return "YOUR_TWITTER_CONSUMER_SECRET";
            }
        }

        public string Token { get; set; }

        public string TokenSecret { get; set; }

        public string Verifier { get; set; }

        public string ScreenName { get; set; }

        public string UserId { get; set; }
    }
}
