/*
 * Lists the comments of the Facebook feed item whose id comes as the statut query value, and adds
 * the user's comment to it with Post's form body. Errors are shown in a message box, as on the
 * Facebook panel, and the list is read again after a comment is added.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using SocialNetworkApp.Entities.Facebook;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;

namespace SocialNetworkApp
{
    public partial class CommentsFacebook : PhoneApplicationPage
    {
        private FacebookOAuth _facebookOAuth;

        public CommentsFacebook()
        {
            InitializeComponent();
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            _facebookOAuth = Settings.FacebookOAuthAppSettings;
            _facebookOAuth.comment = NavigationContext.QueryString["statut"];
            GetComments();

            base.OnNavigatedTo(e);
        }

        private void GetComments()
        {
            var url = string.Format("{0}?access_token={1}", _facebookOAuth.MessageCommentUrl, HttpUtility.UrlEncode(_facebookOAuth.Token));
            OAuth.GetProtectedResource(url, "GET", _facebookOAuth.Token, (obj, args) =>
            {
                if (args.IsError)
                {
                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK));
                    return;
                }

                var comments = JsonStringSerializer.Deserialize<ListComm>(args.Response);
                Dispatcher.BeginInvoke(() =>
                {
                    lbComments.ItemsSource = comments.Comments;
                });
            });
        }

        private void btnComment_Click(object sender, RoutedEventArgs e)
        {
            var comment = new Post();
            comment.TheMessage = tbComment.Text;

            var client = new WebClient();
            client.UploadStringCompleted += (obj, args) =>
            {
                if (args.Error != null)
                {
                    Dispatcher.BeginInvoke(() => MessageBox.Show(args.Error.Message, "Facebook", MessageBoxButton.OK));
                    return;
                }

                Dispatcher.BeginInvoke(() =>
                {
                    tbComment.Text = string.Empty;
                    GetComments();
                });
            };

            client.UploadStringAsync(new Uri(_facebookOAuth.MessageCommentUrl), "POST", comment.GetPostParameters(_facebookOAuth.Token));
        }
    }
}
