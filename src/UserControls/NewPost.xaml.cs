/*
 * Lets the user write one status and send it to each ticked network that has saved sign-in
 * settings. The text box shows a placeholder whenever it is empty and out of focus. Each network's
 * request starts in turn without waiting for the others, and confirmations go through the
 * dispatcher, so they can appear in any order.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Net;
using System.Xml.Linq;

namespace SocialNetworkApp.UserControls
{
    public partial class NewPost : UserControl
    {
        public NewPost()
        {
            InitializeComponent();
        }

        #region events

        private void tbNewPost_LostFocus(object sender, RoutedEventArgs e)
        {
            // Restores the placeholder only when the box was left empty, so typed text is kept.
            if (string.IsNullOrEmpty(tbNewPost.Text))
            {
                this.tbNewPost.Text = "What's on your mind... ?";
            }
        }

        private void tbNewPost_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clears only the exact placeholder text, so a real draft is never wiped on focus.
            if (this.tbNewPost.Text.Equals("What's on your mind... ?"))
            {
                this.tbNewPost.Text = "";
            }
        }

        private void btnSendNewPost_Click(object sender, RoutedEventArgs e)
        {
            #region facebook post

            // A network is skipped, with no message, when its box is unticked or its settings are
            // null.
            if (cbFacebook.IsChecked == true && HelpersLibrary.Settings.FacebookOAuthAppSettings != null)
            {
                var fbOAuth = HelpersLibrary.Settings.FacebookOAuthAppSettings;

                var post = new Entities.Facebook.Post();
                // Post builds the form body from this message and the user's token.
                post.TheMessage = tbNewPost.Text;

                var client = new WebClient();
                client.UploadStringCompleted += (obj, args) =>
                                                    {
                                                        // Marshalled to the UI thread before the message box
                                                        // is shown.
                                                        Dispatcher.BeginInvoke(() => MessageBox.Show("Post to Facebook Posted !"));
                                                    };
                
                client.UploadStringAsync(
                    new Uri(fbOAuth.PostUpdateUrl),
                    "POST",
                    post.GetPostParameters(fbOAuth.Token));
            }

            #endregion //facebook post

            #region posting linkedin

            if (cbLinkedin.IsChecked == true && HelpersLibrary.Settings.LinkedinOAuthAppSettings != null)
            {
                var lkOAuth = HelpersLibrary.Settings.LinkedinOAuthAppSettings;

                // XText escapes characters such as & and < in the user's text, so the text stays
                // one text node inside the element; a null text becomes empty.
                var sPostData = "<?xml version=\"1.0\" encoding=\"UTF-8\"?> <current-status>" + new XText(tbNewPost.Text ?? "").ToString() + "</current-status>";
                var sUrl = "http://api.linkedin.com/v1/people/~/current-status";

                // Sent as a PUT with the XML as its body and signed with the consumer and user
                // token pairs. No callback is passed, so the confirmation below is queued right
                // after the request starts.
                OAuthCore.OAuth.GetProtectedResource(sUrl, sPostData, "PUT", lkOAuth.ConsumerKey, lkOAuth.ConsumerSecret, lkOAuth.Token, lkOAuth.TokenSecret,
                           null);
                Dispatcher.BeginInvoke(() => MessageBox.Show("Linkedin Posted !"));
            }

            #endregion //posting linkedin

            #region posting twitter

            if( cbTwitter.IsChecked == true && HelpersLibrary.Settings.TwitterOAuthAppSettings != null)
            {
                var twtOAuth = HelpersLibrary.Settings.TwitterOAuthAppSettings;

                // The message, URL-encoded so that &, # or + stay in it, fills the {0} slot of the
                // status URL format.
                var sUrlPost = string.Format(twtOAuth.StatusUpdateUrl, Uri.EscapeDataString(tbNewPost.Text));
                OAuthCore.OAuth.GetProtectedResource(sUrlPost, "POST", twtOAuth.ConsumerKey, 
                                                                       twtOAuth.ConsumerSecret,
                                                                       twtOAuth.Token, 
                                                                       twtOAuth.TokenSecret,
                                                                       (obj, args) =>
                                                                       {
                                                                           // Both branches go through the dispatcher so that
                                                                           // the message boxes open on the UI thread.
                                                                           if (args.IsError)
                                                                           {
                                                                               Dispatcher.BeginInvoke(() =>
                                                                               {
                                                                                   // ErrorMessage must hold XML whose root has an error
                                                                                   // child, and that child's text is what the user
                                                                                   // sees.
                                                                                   XElement erreur = XElement.Parse(args.ErrorMessage);
                                                                                   MessageBox.Show(erreur.Element("error").Value);
                                                                               });
                                                                           }
                                                                           else
                                                                           {
                                                                               Dispatcher.BeginInvoke(() =>
                                                                               {
                                                                                   MessageBox.Show("Tweet Posted !");
                                                                               });
                                                                           }
                                                                       }
                                                                       );
            }

            #endregion
        }

        #endregion //Events
    }
    
}
