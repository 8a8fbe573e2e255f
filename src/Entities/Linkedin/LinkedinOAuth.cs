/*
 * Holds the LinkedIn OAuth endpoints and credentials. The URLs are rebuilt on every read from the
 * current Token and Verifier, so each value must be set before reading the URL that uses it.
 */
namespace SocialNetworkApp.Entities.Linkedin
{
    public class LinkedinOAuth
    {
        public string RequestTokenUrl
        {
            get
            {
                return string.Format("https://api.linkedin.com/uas/oauth/requestToken?oauth_callback={0}","http://www.google.fr/");
            }
        }

        public string AccessTokenUrl
        {
            get
            {
                // Verifier is the value returned after the user authorizes; while it is null the
                // query value is empty.
                return string.Format("https://api.linkedin.com/uas/oauth/accessToken?oauth_verifier={0}", Verifier);
            }
        }

        public string AuthenticationUrl
        {
            get
            {
                // The authorize step expects the request token in Token; while Token is null the
                // query value is empty.
                return string.Format("https://api.linkedin.com/uas/oauth/authorize?oauth_token={0}", Token);
            }
        }

        public string ConsumerKey
        {
            get
            {
                return "YOUR_LINKEDIN_CONSUMER_KEY";
            }
        }

        public string ConsumerSecret
        {
            get
            {
                return "YOUR_LINKEDIN_CONSUMER_SECRET";
            }
        }

        public string Token { get; set; }

        public string TokenSecret { get; set; }

        public string Verifier { get; set; }
    }
}
