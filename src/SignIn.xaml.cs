/*
 * Signs the user in to LinkedIn, Facebook or Twitter inside an embedded web browser and saves the
 * resulting credentials. OnNavigatedTo reads the provider from the page query string, and the
 * matching SignIn method either reports an existing connection or starts the flow. LinkedIn and
 * Twitter first fetch a request token, then send the browser to the provider's authentication
 * page; Facebook goes straight to its authorise page. When the browser is about to load the
 * callback address, webBrowser_Navigating hands the redirect URI to that provider's
 * AuthorizeRequest method. That method exchanges the redirect for an access token, stores the
 * credentials in Settings and offers a return to the main page.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

using SocialNetworkApp.OAuthCore;
using SocialNetworkApp.OAuthCore.EventArgs;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.Entities.Twitter;
using SocialNetworkApp.HelpersLibrary;
using System.Windows.Threading;
using System.Windows.Navigation;

namespace SocialNetworkApp
{
    public partial class SignIn : PhoneApplicationPage
    {
        /// <summary>
        /// Credential holders, one per provider. Only the one matching _social is filled in during
        /// a sign-in, and the async callbacks below read and write it across several steps.
        /// </summary>
        private LinkedinOAuth _linkedinOAuth;
        private FacebookOAuth _facebookOAuth;
        private TwitterOAuth _twitterOAuth;
        /// <summary>
        /// Provider name taken from the query string. webBrowser_Navigating reads it again later to
        /// route the callback, so it must stay set for the whole flow.
        /// </summary>
        private string _social = string.Empty;

        public SignIn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Starts the flow that matches the "social" query parameter. A missing parameter makes the
        /// query-string indexer throw, and an unknown value throws in the default case. Both end up
        /// in the catch block as a message box rather than a crash.
        /// </summary>
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            try
            {
                _social = NavigationContext.QueryString["social"];
                // The raw provider name doubles as the page title, so the displayed text must
                // match one of the case labels exactly.
                ApplicationTitle.Text = _social;

                switch (_social)
                {
                    case "LinkedIn":
                        LinkedInSignIn();
                        break;
                    case "Facebook":
                        FacebookSignIn();
                        break;
                    case "Twitter":
                        TwitterSignIn();
                        break;
                    default:
                        throw new Exception("missing social parameter");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Runs after the try/catch, so the base navigation handling happens whether or not
            // sign-in started.
            base.OnNavigatedTo(e);
        }

        #region LinkedIn
        /// <summary>
        /// A non-null LinkedinOAuthAppSettings means an earlier sign-in completed and was saved. In
        /// that case the page only reports this and goes back; it never starts a new flow.
        /// </summary>
        private void LinkedInSignIn()
        {
            _linkedinOAuth = Settings.LinkedinOAuthAppSettings;

            if (_linkedinOAuth == null)
            {
                // A fresh instance supplies the request-token, authentication and access-token
                // URLs and the consumer key and secret that the following steps read.
                _linkedinOAuth = new LinkedinOAuth();
                GetLinkedinRequestToken();
            }
            else
            {
                // MessageBox.Show with one argument shows only an OK button. GoBack runs only when
                // the result is OK.
                switch (MessageBox.Show("You are already connected to Linkedin"))  
                {
                    case MessageBoxResult.OK:
                        NavigationService.GoBack();
                        break;
                }
            }
        }

        /// <summary>
        /// First OAuth step: asks for a request token signed with the consumer key and secret only.
        /// The reply is a query-string-style body. Its oauth_token and oauth_token_secret are kept
        /// on _linkedinOAuth because the access-token request in LinkedInAuthorizeRequest signs
        /// with them.
        /// </summary>
        private void GetLinkedinRequestToken()
        {
            OAuth.GetRequestToken(_linkedinOAuth.RequestTokenUrl,
                                             _linkedinOAuth.ConsumerKey,
                                             _linkedinOAuth.ConsumerSecret,
                                            (o, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    // On error the flow stops here with a message, and
                                                    // the browser is never sent to the authentication
                                                    // page.
                                                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.ErrorMessage));
                                                    return;
                                                }

                                                // Keys other than oauth_token and oauth_token_secret
                                                // are ignored. A missing key leaves the matching
                                                // property as it was.
                                                var results = Helpers.ParseQueryString(args.Response);

                                                foreach (var result in results)
                                                {
                                                    if (result.Key.Equals("oauth_token"))
                                                    {
                                                        _linkedinOAuth.Token = result.Value;
                                                    }
                                                    else if (result.Key.Equals("oauth_token_secret"))
                                                    {
                                                        _linkedinOAuth.TokenSecret = result.Value;
                                                    }
                                                }

                                                // The browser is a UI element, so navigation is
                                                // marshalled to the UI thread. The authentication
                                                // URL is read only after Token has been set above.
                                                Dispatcher.BeginInvoke(() =>
                                                             {
                                                                 webBrowser.Navigate(new Uri(_linkedinOAuth.AuthenticationUrl));
                                                             });
                                            });
        }

        /// <summary>
        /// Second OAuth step, reached when the browser heads for the callback address. The
        /// redirect's oauth_token and oauth_verifier are copied in. Then the request token and the
        /// secret saved by GetLinkedinRequestToken are traded for an access token.
        /// </summary>
        private void LinkedInAuthorizeRequest(Uri uri)
        {
            var results = Helpers.ParseQueryString(uri.Query);

            foreach (var result in results)
            {
                if (result.Key.Equals("oauth_token"))
                {
                    _linkedinOAuth.Token = result.Value;
                }
                else if (result.Key.Equals("oauth_verifier"))
                {
                    _linkedinOAuth.Verifier = result.Value;
                }
            }

            // TokenSecret still holds the request-token secret from the first step; it is replaced
            // only inside the callback below.
            OAuth.GetAccessToken(_linkedinOAuth.AccessTokenUrl,
                                             _linkedinOAuth.ConsumerKey,
                                             _linkedinOAuth.ConsumerSecret,
                                             _linkedinOAuth.Token,
                                             _linkedinOAuth.TokenSecret,
                                            (obj, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.ErrorMessage));
                                                    return;
                                                }

                                                //parse the response fro 'token', 'secret'
                                                results = Helpers.ParseQueryString(args.Response);

                                                // The same Token and TokenSecret properties are
                                                // overwritten with the access token pair, so after
                                                // this loop the request-token values are gone.
                                                foreach (var result in results)
                                                {
                                                    if (result.Key.Equals("oauth_token"))
                                                    {
                                                        _linkedinOAuth.Token = result.Value;
                                                    }
                                                    else if (result.Key.Equals("oauth_token_secret"))
                                                    {
                                                        _linkedinOAuth.TokenSecret = result.Value;
                                                    }
                                                }

                                                //Store them for future use (as in application settings)
                                                Settings.LinkedinOAuthAppSettings = _linkedinOAuth;

                                                // Settings were already saved above, so closing the
                                                // box any other way than OK still leaves the user
                                                // connected, just without navigating home.
                                                Dispatcher.BeginInvoke(() =>
                                                {
                                                    if (MessageBox.Show("You are connected to Linkedin", "Congratulations", MessageBoxButton.OK) == MessageBoxResult.OK)
                                                    {
                                                        NavigateToHome();
                                                    }
                                                });
                                            });
        }
        #endregion

        #region Facebook
        /// <summary>
        /// Facebook needs no request token. The browser goes straight to the authorise URL, and the
        /// callback later carries a "code" parameter instead of an OAuth token and verifier.
        /// </summary>
        private void FacebookSignIn()
        {
            _facebookOAuth = Settings.FacebookOAuthAppSettings;

            if (_facebookOAuth == null)
            {
                _facebookOAuth = new FacebookOAuth();

                // Deferred through the dispatcher, so the navigation runs after OnNavigatedTo has
                // returned.
                Dispatcher.BeginInvoke(() =>
                {
                    var authoriseUrl = new Uri(_facebookOAuth.AuthoriseTokenUrl);
                    webBrowser.Navigate(authoriseUrl);
                });
            }
            else
            {
                switch (MessageBox.Show("You are already connected to Facebook"))
                {
                    case MessageBoxResult.OK:
                        NavigationService.GoBack();
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the "code" value from the redirect query, then fetches the access-token URL with a
        /// WebClient. The reply is handled in webClient_DownloadStringCompleted. If no "code" key
        /// is present, Code keeps its previous value.
        /// </summary>
        private void FacebookAuthorizeRequest(Uri uri)
        {
            var results = Helpers.ParseQueryString(uri.Query);

            foreach (var result in results)
            {
                if (result.Key.Equals("code"))
                {
                    _facebookOAuth.Code = result.Value;
                }
            }

            // A new client is created per call, and the completion handler is attached before the
            // download starts so the result cannot be missed.
            WebClient client = new WebClient();
            client.DownloadStringCompleted += new DownloadStringCompletedEventHandler(webClient_DownloadStringCompleted);

            client.DownloadStringAsync(new Uri(_facebookOAuth.AccessTokenUrl));
        }

        /// <summary>
        /// Completes the Facebook flow. The response body is parsed as a query string and only
        /// "access_token" is taken; the whole FacebookOAuth object is then saved to Settings.
        /// </summary>
        private void webClient_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            // On a download error nothing is saved, so the next visit to this page starts the
            // Facebook flow again.
            if (e.Error != null)
            {
                Dispatcher.BeginInvoke(() => MessageBox.Show(e.Error.Message));
                return;
            }

            string response = e.Result;
            var results = Helpers.ParseQueryString(response);

            foreach (var result in results)
            {
                if (result.Key.Equals("access_token"))
                {
                    _facebookOAuth.Token = result.Value;
                }
            }

            //Store them for future use (as in application settings)
            Settings.FacebookOAuthAppSettings = _facebookOAuth;

            // UI calls go through the dispatcher so they run on the UI thread whatever thread
            // raised the completion event.
            Dispatcher.BeginInvoke(() =>
            {
                if (MessageBox.Show("You are connected to Facebook", "Congratulations", MessageBoxButton.OK) == MessageBoxResult.OK)
                {
                    NavigateToHome();
                }
            });
        }
        #endregion

        #region Twitter
        /// <summary>
        /// Same pattern as LinkedInSignIn: a saved TwitterOAuthAppSettings means already connected;
        /// otherwise a new instance starts at the request-token step.
        /// </summary>
        private void TwitterSignIn()
        {
            _twitterOAuth = Settings.TwitterOAuthAppSettings;

            if (_twitterOAuth == null)
            {
                _twitterOAuth = new TwitterOAuth();
                GetTwitterRequestToken();
            }
            else
            {
                switch (MessageBox.Show("You are already connected to Twitter"))
                {
                    case MessageBoxResult.OK:
                        NavigationService.GoBack();
                        break;
                }
            }
        }

        /// <summary>
        /// Twitter's version of LinkedInAuthorizeRequest. It takes the token and verifier from the
        /// redirect and exchanges them for an access token. Besides the token pair, it also keeps
        /// screen_name and user_id from the reply.
        /// </summary>
        private void TwitterAuthorizeRequest(Uri uri)
        {
            var results = Helpers.ParseQueryString(uri.Query);

            foreach (var result in results)
            {
                if (result.Key.Equals("oauth_token"))
                {
                    _twitterOAuth.Token = result.Value;
                }
                else if (result.Key.Equals("oauth_verifier"))
                {
                    _twitterOAuth.Verifier = result.Value;
                }              
            }

            OAuth.GetAccessToken(_twitterOAuth.AccessTokenUrl,
                                             _twitterOAuth.ConsumerKey,
                                             _twitterOAuth.ConsumerSecret,
                                             _twitterOAuth.Token,
                                             _twitterOAuth.TokenSecret,
                                            (obj, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.ErrorMessage));
                                                    return;
                                                }

                                                //parse the response fro 'token', 'secret'
                                                results = Helpers.ParseQueryString(args.Response);

                                                // Unlike LinkedIn, the Twitter access-token reply is
                                                // also mined for screen_name and user_id, which end
                                                // up in the saved settings with the tokens.
                                                foreach (var result in results)
                                                {
                                                    if (result.Key.Equals("oauth_token"))
                                                    {
                                                        _twitterOAuth.Token = result.Value;
                                                    }
                                                    else if (result.Key.Equals("oauth_token_secret"))
                                                    {
                                                        _twitterOAuth.TokenSecret = result.Value;
                                                    }
                                                    else if (result.Key.Equals("screen_name"))
                                                    {
                                                        _twitterOAuth.ScreenName = result.Value;
                                                    }
                                                    else if (result.Key.Equals("user_id"))
                                                    {
                                                        _twitterOAuth.UserId = result.Value;
                                                    }
                                                }
                                                
                                                //Store them for future use (as in application settings)
                                                Settings.TwitterOAuthAppSettings = _twitterOAuth;

                                                // The saved TwitterOAuthAppSettings is what
                                                // TwitterFeeds checks to decide whether it is
                                                // authenticated.
                                                Dispatcher.BeginInvoke(() =>
                                                    {
                                                        if (MessageBox.Show("You are connected to Twiter", "Congratulations", MessageBoxButton.OK) == MessageBoxResult.OK)
                                                        {
                                                            NavigateToHome();
                                                        }
                                                    });
                                            });
        }

        /// <summary>
        /// Twitter's request-token step, identical in shape to GetLinkedinRequestToken. It stores
        /// the request token pair, then sends the browser to the Twitter authentication URL.
        /// </summary>
        private void GetTwitterRequestToken()
        {
            OAuth.GetRequestToken(_twitterOAuth.RequestTokenUrl,
                                             _twitterOAuth.ConsumerKey,
                                             _twitterOAuth.ConsumerSecret,
                                            (o, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.ErrorMessage));
                                                    return;
                                                }

                                                var results = Helpers.ParseQueryString(args.Response);

                                                foreach (var result in results)
                                                {
                                                    if (result.Key.Equals("oauth_token"))
                                                    {
                                                        _twitterOAuth.Token = result.Value;
                                                    }
                                                    else if (result.Key.Equals("oauth_token_secret"))
                                                    {
                                                        _twitterOAuth.TokenSecret = result.Value;
                                                    }
                                                }

                                                Dispatcher.BeginInvoke(() =>
                                                {
                                                    var authoriseUrl = new Uri(_twitterOAuth.AuthenticationUrl);
                                                    webBrowser.Navigate(authoriseUrl);
                                                });
                                            });
        }
        #endregion
        
        #region WebBrowser
        /// <summary>
        /// Watches every browser navigation. Any address other than the callback prefix just shows
        /// the progress bar. The callback address ends browsing and starts the provider's token
        /// exchange.
        /// </summary>
        private void webBrowser_Navigating(object sender, NavigatingEventArgs e)
        {
            ProgressBar.Visibility = Visibility.Visible;

            // The callback is recognised by a plain prefix match on the full URI string, so the
            // redirect address configured for each provider must start with exactly this text.
            if (e.Uri.ToString().StartsWith("http://www.google.fr/"))
            {
                HideBrowser();
                // Detaching Navigated means the browser is not made visible again afterwards. It
                // also means the progress bar shown above stays visible while the token exchange
                // runs.
                webBrowser.Navigated -= new EventHandler<NavigationEventArgs>(webBrowser_Navigated);

                try
                {
                    // Routing relies on _social still holding the value set in OnNavigatedTo.
                    switch (_social)
                    {
                        case "LinkedIn":
                            LinkedInAuthorizeRequest(e.Uri);
                            break;
                        case "Facebook":
                            FacebookAuthorizeRequest(e.Uri);
                            break;
                        case "Twitter":
                            TwitterAuthorizeRequest(e.Uri);
                            break;
                        default:
                            throw new Exception("social parameter is required");
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions thrown synchronously here are caught; failures inside the
                    // async token callbacks are reported by those callbacks instead.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Each completed page load reveals the browser and hides the progress bar. Nothing here
        /// runs after the callback prefix is seen, because this handler is detached then.
        /// </summary>
        private void webBrowser_Navigated(object sender, NavigationEventArgs e)
        {
            webBrowser.Visibility = Visibility.Visible;
            ProgressBar.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The collapse is queued on the dispatcher, so it takes effect after the current
        /// navigation event has returned.
        /// </summary>
        private void HideBrowser()
        {
            Dispatcher.BeginInvoke(() =>
            {
                webBrowser.Visibility = Visibility.Collapsed;
            });
        }
        #endregion

        /// <summary>
        /// A relative URI to the main page; the navigation adds it to the back stack instead of
        /// going back.
        /// </summary>
        private void NavigateToHome()
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
