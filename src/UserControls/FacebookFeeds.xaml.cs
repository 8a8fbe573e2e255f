/*
 * Shows the signed-in user's Facebook profile, latest status and news feed, and opens a comments
 * page for a chosen post. When OAuth settings are stored, the constructor starts three independent
 * Graph API requests. Each callback deserializes its JSON response and applies UI changes through
 * the Dispatcher. All callbacks share the errorShown flag, so once a failure has been reported,
 * later failures show no message box. Tapping a post's text block sets commentaire, and the
 * following selection change fetches the feed again and then navigates to CommentsFacebook.xaml
 * with the selected post's ID.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;

namespace SocialNetworkApp.UserControls
{
    public partial class FacebookFeeds : UserControl
    {
        /// <summary>
        /// Set by a tap on a post's text block and cleared by the next handled selection change, so
        /// selecting a post by other means does not open the comments page.
        /// </summary>
        bool commentaire=false;
        /// <summary>
        /// Set on the first failed request and never reset, so failures later in the life of this
        /// control raise no further message box.
        /// </summary>
        bool errorShown = false;
        /// <summary>
        /// ID of the post last chosen for commenting; it is passed as the statut query parameter.
        /// </summary>
        string statut;

        #region Settings

        private FacebookOAuth FacebookSettings
        {
            get
            {
                return Settings.FacebookOAuthAppSettings;
            }
        }

        /// <summary>
        /// True whenever OAuth settings are stored; the token itself is not checked here.
        /// </summary>
        public bool IsAuthenticated
        {
            get
            {
                if (FacebookSettings == null)
                {
                    return false;
                }
                return true;
            }
        }
        #endregion Settings

        #region Constructor
        public FacebookFeeds()
        {
            InitializeComponent();
            // Every URL property reads FacebookSettings.Token, which would throw on null settings,
            // so nothing is requested without them.
            if (IsAuthenticated)
            {
                // The three requests run independently and may complete in any order; each
                // callback updates only its own controls.
                GetUserProfile();
                GetUserStatuts();
                GetUserFeed();
            }

        }
        #endregion Constructor

        #region Urls

        [Description("url to access the user's profile")]
        private string UserProfileUrl
        {
            get
            {
                // Rebuilt on every read, so each request uses the token currently held in
                // settings.
                return String.Format("https://graph.facebook.com/me?access_token={0}", FacebookSettings.Token);
            }
        }

        [Description("url to access the user's photo")]
        private string UserPhotoUrl
        {
            get
            {
                return String.Format("https://graph.facebook.com/me/picture?access_token={0}", FacebookSettings.Token);
            }
        }

        [Description("url to access the user's friends")]
        private string UserFriendsUrl
        {
            get
            {
                return String.Format("https://graph.facebook.com/me/friends?access_token={0}", FacebookSettings.Token);
            }
        }

        [Description("url to access the user's feed")]
        private string UserFeedUrl
        {
            get
            {
                // The fields parameter asks the Graph API to return only the listed post
                // properties.
                return String.Format("https://graph.facebook.com/me/feed?access_token={0}&fields=id,from,to,caption,description,message,comments,likes,picture,created_time,updated_time,type,name,properties", FacebookSettings.Token);
            }
        }

        [Description("url to access the user's statut")]
        private string UserStatusesUrl
        {
            get
            {
                return String.Format("https://graph.facebook.com/me/statuses?access_token={0}", FacebookSettings.Token);
            }
        }
        #endregion

        #region AccountInfos

        #region UserProfile

        public void GetUserProfile()
        {
            // The token travels both in the URL's query string and as an argument to
            // GetProtectedResource.
            OAuth.GetProtectedResource(UserProfileUrl, "GET", FacebookSettings.Token, (obj, args) =>
            {
                if (args.IsError)
                {
                    // The dialog is posted through the Dispatcher, and the flag is set whether or
                    // not this call showed it.
                    if (errorShown==false)
                    {
                        // show error
                        Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK);
                        });
                    }
                    errorShown = true;
                    return;
                }

                // user is returned as JSON, so deserialize
                var fbUser = JsonStringSerializer.Deserialize<User>(args.Response);

                // update UI          
               
                    Dispatcher.BeginInvoke(() =>
                    {
                        // set image
                        imgProfile.Source = new BitmapImage(new Uri(fbUser.PicLink));
                        // show name
                        tbUserName.Text = fbUser.Name;

                    });
                
            });
        }
        #endregion UserProfile

        #region UserStatus
        /// <summary>
        /// Shows the first entry returned by the statuses endpoint as the user's current status,
        /// together with its update time.
        /// </summary>
        public void GetUserStatuts()
        {
            OAuth.GetProtectedResource(UserStatusesUrl, "GET", FacebookSettings.Token, (obj, args) =>
            {
                if (args.IsError)
                {
                    if (errorShown == false)
                    {
                        // show error
                        Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK);
                        });
                    }
                    errorShown = true;
                    return;
                }
                // statuses are returned as JSON, so deserialize
                var fbFeedList = JsonStringSerializer.Deserialize<ListFeed>(args.Response);
                Feed[] fbFeeds = fbFeedList.Feeds;
                // A missing or empty statuses list leaves the status text and timestamp as they
                // were.
                if (fbFeeds == null || fbFeeds.Length == 0)
                    return;
                // update UI
              
                    Dispatcher.BeginInvoke(() =>
                    {
                        // set user statut
                        tbUserStatus.Text = fbFeeds[0].Message;
                        // Convert.ToDateTime parses the string with the current culture, and the
                        // result is then printed with the fixed dd/MM/yyyy HH:mm:ss pattern.
                        DateTime updatedTime = Convert.ToDateTime(fbFeeds[0].Updated_time);
                        tbCurrentStatusTimestamp.Text = String.Format("{0:dd/MM/yyyy HH:mm:ss}", updatedTime);
                    });
            });
        }
        #endregion UserStatus

        #region Userfeed
        public void GetUserFeed()
        {

            OAuth.GetProtectedResource(UserFeedUrl, "GET", FacebookSettings.Token, (obj, args) =>
            {
                if (args.IsError)
                {
                    if (errorShown == false)
                    {
                        // show error
                        Dispatcher.BeginInvoke(() =>
                        {
                            MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK);
                        });
                    }
                    errorShown = true;
                    return;
                }
                //deserializing feedlist
                var fbFeedList = JsonStringSerializer.Deserialize<ListFeed>(args.Response);
                // No empty check here, unlike GetUserStatuts: a null Feeds array is bound as is,
                // which leaves the list with no items.
                Feed[] fbFeeds = fbFeedList.Feeds;
                // update UI      
                    Dispatcher.BeginInvoke(() =>
                    {
                        // set user feed       
                        lbUpdates.ItemsSource = fbFeeds;
                    });
        });
        }
        #endregion Userfeed

        #region Statut
        /// <summary>
        /// Does anything only when commentaire was set by a tap; other selection changes pass
        /// through untouched.
        /// </summary>
        private void lbUpdates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (commentaire == true)
            {
                // Cleared before the request starts, so a further selection change while it is in
                // flight starts no second navigation.
                commentaire = false;
                // Captured now because the list's selection may change before the callback runs.
                Feed selected = (Feed)lbUpdates.SelectedItem;
                // Navigation waits for this request to succeed; on failure the same one-time error
                // dialog rule as the other callbacks applies.
                OAuth.GetProtectedResource(UserFeedUrl, "GET", FacebookSettings.Token, (obj, args) =>
                {
                    if (args.IsError)
                    {
                        if (errorShown == false)
                        {
                            // show error
                            Dispatcher.BeginInvoke(() =>
                            {
                                MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK);
                            });
                        }
                        errorShown = true;
                        return;
                    }
                    //deserializing feedlist
                    var fbFeedList = JsonStringSerializer.Deserialize<ListFeed>(args.Response);
                    Feed[] fbFeeds = fbFeedList.Feeds;
                    // update UI      
                    Dispatcher.BeginInvoke(() =>
                    {
                        // navigate to comments page
                        statut = selected.ID;
                        // A UserControl has no NavigationService of its own, so the hosting Page
                        // is found by walking up the visual tree.
                        Page currentpage = GetDependencyObjectFromVisualTree(this, typeof(System.Windows.Controls.Page)) as System.Windows.Controls.Page;
                        // The post's ID becomes the query parameter; for example, ID 123_456 gives
                        // /CommentsFacebook.xaml?statut=123_456.
                        currentpage.NavigationService.Navigate(new Uri("/CommentsFacebook.xaml?statut=" + statut, UriKind.Relative));
                    });
                });     
            }
        }

        /// <summary>
        /// Returns startObject itself or its nearest visual ancestor that is an instance of type,
        /// or null when the walk passes the root without a match.
        /// </summary>
        DependencyObject GetDependencyObjectFromVisualTree(DependencyObject startObject, Type type)
        {
            //Walk the visual tree to get the parent(ItemsControl)
            //of this control
            DependencyObject parent = startObject;
            while (parent != null)
            {
                if (type.IsInstanceOfType(parent))
                    break;
                else
                    parent = VisualTreeHelper.GetParent(parent);
            }

            return parent;
        }

        /// <summary>
        /// Arms commentaire so that the selection change caused by tapping a post's text opens that
        /// post's comments.
        /// </summary>
        private void TextBlock_MouseLeftButtonUp_1(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            commentaire = true;
            // a post that is already selected raises no SelectionChanged
            if (((FrameworkElement)sender).DataContext == lbUpdates.SelectedItem)
                lbUpdates_SelectionChanged(lbUpdates, null);
        }
        #endregion Statut
        #endregion AccountInfos
    }
}
