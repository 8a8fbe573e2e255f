/*
 * Shows the signed-in Twitter user's latest status and home timeline, using credentials that
 * SignIn saved in Settings. The constructor starts both requests only when those credentials
 * exist. Each request is signed with the stored consumer and token pairs, and its XML reply is
 * parsed with LINQ to XML. UI properties are set through the dispatcher. The three request methods
 * share one flag so that, among them, only the first failure produces a message box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Threading;


using SocialNetworkApp.OAuthCore;
using SocialNetworkApp.OAuthCore.EventArgs;
using SocialNetworkApp.Entities.Twitter;
using SocialNetworkApp.HelpersLibrary;

namespace SocialNetworkApp.UserControls
{
    public partial class TwitterFeeds : UserControl
    {
        /// <summary>
        /// Shared by every request method; once set by any failure it suppresses later error boxes.
        /// It is never reset, so it lasts for the life of the control.
        /// </summary>
        private bool errorShown = false;
        /// <summary>
        /// Read from Settings on every access rather than cached, so a later sign-in or sign-out is
        /// seen without rebuilding the control.
        /// </summary>
        private TwitterOAuth TwitterSettings
        {
            get { return Settings.TwitterOAuthAppSettings; }
        }

        /// <summary>
        /// When not authenticated, no request is made and the list and profile fields stay as the
        /// XAML defines them.
        /// </summary>
        public TwitterFeeds()
        {
            InitializeComponent();

            if (IsAuthenticated)
            {
                // Both requests are started back to back and complete independently in either
                // order, as they update different elements.
                GetUserProfile();
                GetUserHome();
            }
        }

        /// <summary>
        /// Is the user authorized to access Twitter
        /// </summary>
        public bool IsAuthenticated
        {
            // True whenever credentials were saved, without checking that the stored token is
            // still accepted. A rejected token shows up later as a request error.
            get
            {
                if (TwitterSettings == null)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// url to access the user's profile
        /// </summary>
        [Description("url to access the user's profile")]
        private string UserProfileUrl
        {
            get
            {
                return "http://api.twitter.com/1/statuses/user_timeline.xml";
            }
        }

        /// <summary>
        /// url to access the user's Home
        /// </summary>
        [Description("url to access the user's Home")]
        private string UserHomeUrl
        {
            get
            {
                return "http://api.twitter.com/1/statuses/home_timeline.xml";
            }
        }

        /// <summary>
        /// url to access the user's Image
        /// </summary>
        [Description("url to access the user's Image")]
        private string UserImageUrl
        {
            get
            {
                return "http://api.twitter.com/1/users/profile_image/twitter.xml?size=bigger";
            }
        }

        /// <summary>
        ///Method that parses the datetime string passed in to return a DateTime
        /// </summary>
        public DateTime ParseDateTime(string date)
        {
            // Expects a fixed-width 30-character layout, "Ddd Mmm dd hh:mm:ss +zzzz yyyy". Offsets
            // 0, 4, 8, 11, 20 and 25 are the starts of the weekday, month, day, time, UTC offset
            // and " yyyy" fields. A shorter string makes Substring throw
            // ArgumentOutOfRangeException.
            string dayOfWeek = date.Substring(0, 3).Trim();
            string month = date.Substring(4, 3).Trim();
            string day = date.Substring(8, 2).Trim();
            string hms = date.Substring(11, 9).Trim();
            string gmt = date.Substring(20, 5).Trim();
            string year = date.Substring(25, 5).Trim();

            // Reassembled as "dd-Mmm-yyyy hh:mm:ss" and parsed with the current culture. The month
            // must be a name that culture recognises, and the result carries no time-zone
            // adjustment from the offset field.
            string parsed = string.Format("{0}-{1}-{2} {3}", day, month, year, hms);
            return DateTime.Parse(parsed);
        }


        /// <summary>
        /// Method to get the user's profile
        /// </summary>
        public void GetUserProfile()
        {
            // Fetches the user's own timeline and uses only its first status. That status supplies
            // the status text, its timestamp, the display name and the profile image.
            OAuth.GetProtectedResource(UserProfileUrl, "GET",
                                            TwitterSettings.ConsumerKey,
                                            TwitterSettings.ConsumerSecret,
                                            TwitterSettings.Token,
                                            TwitterSettings.TokenSecret,
                                            (obj, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    // The check and the set are separate steps, so two
                                                    // requests failing at the same moment could each
                                                    // show a box.
                                                    if (!errorShown)
                                                    {
                                                        Dispatcher.BeginInvoke(() =>
                                                            MessageBox.Show(args.Error.Message, "Twitter", MessageBoxButton.OK));
                                                    }
                                                    errorShown = true;

                                                    return;
                                                }

                                                // Parsed in the callback before dispatching. The
                                                // dispatched block only walks the parsed tree and
                                                // sets controls. Malformed XML throws here, inside
                                                // the callback.
                                                XElement xmlTweets = XElement.Parse(args.Response);

                                                base.Dispatcher.BeginInvoke(
                                                            () =>
                                                            {
                                                                // The loop visits every status but acts only on the
                                                                // first one. With an empty timeline nothing is set,
                                                                // and the fields keep their earlier values.
                                                                bool isFirst = true;

                                                                foreach (var resultSet in xmlTweets.Descendants("status"))
                                                                {
                                                                    if (isFirst)
                                                                    {
                                                                        tbUserStatus.Text = resultSet.Element("text").Value;
                                                                        DateTime created_at = ParseDateTime(resultSet.Element("created_at").Value);
                                                                        // The timestamp is shown as day/month/year with a
                                                                        // 24-hour clock, whatever the device culture.
                                                                        tbCurrentStatusTimestamp.Text = string.Format("{0:dd/MM/yyyy HH:mm:ss}", created_at);

                                                                        tbUserName.Text = resultSet.Element("user").Element("name").Value;
                                                                        imgProfile.Source = new BitmapImage(new Uri(resultSet.Element("user").Element("profile_image_url").Value));
                                                                        
                                                                        isFirst = false;
                                                                    }
                                                                }


                                                            });


                                            });
        }

        /// <summary>
        /// Method to get the user's image profile
        /// </summary>
        public void GetUserImage()
        {
            // Requests the profile-image address and then reads "status" elements from the reply.
            // The image is set only if the reply contains such elements.
            OAuth.GetProtectedResource(UserImageUrl, "GET",
                                            TwitterSettings.ConsumerKey,
                                            TwitterSettings.ConsumerSecret,
                                            TwitterSettings.Token,
                                            TwitterSettings.TokenSecret,
                                            (obj, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    if (!errorShown)
                                                    {
                                                        Dispatcher.BeginInvoke(() =>
                                                            MessageBox.Show(args.Error.Message, "Twitter", MessageBoxButton.OK));
                                                    }
                                                    errorShown = true;

                                                    return;
                                                }

                                                XElement xmlTweets = XElement.Parse(args.Response);

                                                base.Dispatcher.BeginInvoke(
                                                            () =>
                                                            {
                                                                // Each status replaces the image source, so the last
                                                                // status in document order decides which image is
                                                                // shown.
                                                                foreach (var resultSet in xmlTweets.Descendants("status"))
                                                                {
                                                                    imgProfile.Source = new BitmapImage(new Uri(resultSet.Element("user").Element("profile_image_url").Value));
                                                                }


                                                            });


                                            });
        }

        /// <summary>
        /// Method to get the user's Home
        /// </summary>
        public void GetUserHome()
        {
            // Builds one TwitterItem per status in the home timeline, keeping the reply's order.
            // The finished array becomes the list's ItemsSource in a single assignment.
            OAuth.GetProtectedResource(UserHomeUrl, "GET",
                                            TwitterSettings.ConsumerKey,
                                            TwitterSettings.ConsumerSecret,
                                            TwitterSettings.Token,
                                            TwitterSettings.TokenSecret,
                                            (obj, args) =>
                                            {
                                                if (args.IsError)
                                                {
                                                    if (!errorShown)
                                                    {
                                                        Dispatcher.BeginInvoke(() =>
                                                            MessageBox.Show(args.Error.Message, "Twitter", MessageBoxButton.OK));
                                                    }
                                                    errorShown = true;

                                                    return;
                                                }

                                                XElement xmlTweets = XElement.Parse(args.Response);
                                                var items = new List<TwitterItem>();
                                                TwitterItem resultItem;

                                                // Every status needs user, screen_name,
                                                // profile_image_url, text, name and created_at. If
                                                // any element is missing, Element returns null, the
                                                // .Value access throws, and the list is never
                                                // filled.
                                                foreach (var resultSet in xmlTweets.Descendants("status"))
                                                {
                                                    resultItem = new TwitterItem();
                                                    resultItem.UserName = resultSet.Element("user").Element("screen_name").Value;
                                                    resultItem.ImageSource = resultSet.Element("user").Element("profile_image_url").Value;
                                                    resultItem.Message = resultSet.Element("text").Value;
                                                    resultItem.Name = resultSet.Element("user").Element("name").Value;
                                                    DateTime created_at = ParseDateTime(resultSet.Element("created_at").Value);
                                                    // Same fixed "dd/MM/yyyy HH:mm:ss" display format as
                                                    // the status timestamp in GetUserProfile.
                                                    resultItem.CreatedTime = string.Format("{0:dd/MM/yyyy HH:mm:ss}", created_at);
                                                  
                                                    items.Add(resultItem);
                                                }

                                                base.Dispatcher.BeginInvoke(
                                                            () =>
                                                            {
                                                                // The whole array replaces the previous source, so
                                                                // each call shows a fresh list rather than appending
                                                                // to the old one.
                                                                lbUpdates.ItemsSource = items.ToArray();
                                                            });


                                            });
        }       
    }
}
