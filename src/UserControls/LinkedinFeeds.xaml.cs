/*
 * Shows the header and feed panel for the signed-in user. When stored OAuth settings exist, the
 * constructor starts two independent signed requests. One fills the picture, name and status row,
 * and the other builds the update list through Extractor and binds it to the list box. Both
 * callbacks change controls only through the Dispatcher, and they share one flag so that only the
 * first request error is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.OAuthCore;
using SocialNetworkApp.OAuthCore.EventArgs;
using SocialNetworkApp.ViewModels.Linkedin;
using SocialNetworkApp.ViewModels.Linkedin.Updates;

namespace SocialNetworkApp.UserControls
{
	public partial class LinkedinFeeds : UserControl
	{
		/// <summary>
		/// Counts as signed in whenever settings exist; the token values themselves are not checked
		/// here.
		/// </summary>
		private static bool IsAuthenticated {
			get {
				if (LinkedinSettings == null) {
					return false;
				}
				return true;
			}
		}

		public LinkedinFeeds()
		{
			InitializeComponent();

			// Without settings no request is made, and the controls stay blank.
			if (IsAuthenticated) {
				// get the information about user

				GetUserProfile();

				// Get the network update

				GetUserNetworkUpdate();
			}
		}
		
		/// <summary>
		/// Set by whichever callback first reports an error. After that, further errors are
		/// dropped, so a failure in both requests shows only one message box.
		/// </summary>
		private bool errorShown;

		/// <summary>
		/// Gets the linkedin OAuth App settings.
		/// </summary>
		/// <remarks>
		/// This is referenced across all models and viewmodels
		/// defined as static so as to avoid refetching of the ID before HTTP operations
		/// </remarks>
		private static LinkedinOAuth LinkedinSettings {
			get {
				return Settings.LinkedinOAuthAppSettings;
			}
		}

		/// <summary>
		/// Gets the user profile.
		/// </summary>
		private void GetUserProfile()
		{
			OAuth.GetProtectedResource(Urls.UserProfileUrl, "GET", LinkedinSettings.ConsumerKey, LinkedinSettings.ConsumerSecret, LinkedinSettings.Token, LinkedinSettings.TokenSecret, (obj, args) => {
				if (args.IsError) {
					if (!errorShown) {
						// Control and message box calls are posted to the UI thread through the
						// Dispatcher, because Silverlight elements may only be touched there.
						Dispatcher.BeginInvoke(() => {
							MessageBox.Show(args.Error.Message, "Linkedin", MessageBoxButton.OK);
						});
					}
					errorShown = true;
				}
				else {
					var person = XmlStringSerializer.Deserialize<Person>(args.Response);
					// CurrentStatusTimestamp is read as milliseconds since 1 January 1970. For
					// example, 1000000000000 becomes 9 September 2001 01:46:40, shown with no
					// time-zone conversion.
					var dt = new System.DateTime(1970, 1, 1, 0, 0, 0);

					//OutPut the Text
					Dispatcher.BeginInvoke(() => {
						// The picture is replaced only when the response contains a URL.
						if (person.PictureUrl != null) {
							imgProfile.Source = new BitmapImage(new Uri(person.PictureUrl));
						}
						tbUserName.Text = person.Name;

						
						if (person.CurrentStatus != null) {
							tbUserStatus.Text = person.CurrentStatus;

							dt = dt.AddMilliseconds(person.CurrentStatusTimestamp);

							tbCurrentStatusTimestamp.Text = dt.ToShortDateString() + " " + dt.ToShortTimeString();
						}
						else {
							// When there is no status, the timestamp row shows the device's
							// current time instead.
							tbUserStatus.Text = "No update";
							var now = System.DateTime.Now;
							tbCurrentStatusTimestamp.Text = now.ToShortDateString() + " " + now.ToShortTimeString();
						}
					});
				}
			});
		}

        /// <summary>
        /// Gets the user network update.
        /// </summary>
        private void GetUserNetworkUpdate()
        {
            OAuth.GetProtectedResource(Urls.UserNetworkUpdateUrl, "GET", LinkedinSettings.ConsumerKey, LinkedinSettings.ConsumerSecret, LinkedinSettings.Token,
                                       LinkedinSettings.TokenSecret, (obj, args) => {
                                           if (args.IsError)
                                           {
                                               if (!errorShown)
                                               {
                                                   Dispatcher.BeginInvoke(() => {
                                                       MessageBox.Show(args.Error.Message, "Linkedin", MessageBoxButton.OK);
                                                   });
                                               }
                                               errorShown = true;
                                               // Returning here keeps the error path from trying to
                                               // deserialize a failed response.
                                               return;
                                           }

                                           Dispatcher.BeginInvoke(() => {
                                               // Here deserialization and extraction run on the UI
                                               // thread, unlike the profile request, which
                                               // deserializes before dispatching.
                                               var updates = XmlStringSerializer.Deserialize<Updates>(args.Response);
                                               List<IUpdateEntity> feeds = Extractor.ExtractUpdate(updates);
                                               // Setting ItemsSource replaces the whole list. When
                                               // the response has no updates, the list holds only
                                               // the EmptyEntity placeholder.
                                               lbUpdates.ItemsSource = feeds;
                                           });
                                       });
        }
	}
}
