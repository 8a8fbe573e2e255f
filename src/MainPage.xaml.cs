using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using SocialNetworkApp.HelpersLibrary;
using System.Windows.Navigation;

namespace SocialNetworkApp
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();
            ResetApplication();
        }

        #region EVENTS

        private void btnAddConnection_Click(object sender, RoutedEventArgs e)
        {
            // goto page channels
            NavigationService.Navigate(new Uri("/ChooseSocial.xaml", UriKind.Relative));
        }

        private void btnDeleteConnection_Click(object sender, RoutedEventArgs e)
        {
            // Clear isolated storage
            Settings.FacebookOAuthAppSettings = null;
            Settings.LinkedinOAuthAppSettings = null;
            Settings.TwitterOAuthAppSettings = null;
            MessageBox.Show("All profiles have been deleted");
            ResetApplication();
        }
        
        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void btnDeleteFacebook_Click(object sender, RoutedEventArgs e)
        {
            Settings.FacebookOAuthAppSettings = null;
            panoFacebook.Visibility = Visibility.Collapsed;
            btnDeleteFacebook.Visibility = Visibility.Collapsed;
            MessageBox.Show("Your profile has been deleted");
            ResetApplication();
        }

        private void btnDeleteLinkedin_Click(object sender, RoutedEventArgs e)
        {
            Settings.LinkedinOAuthAppSettings = null;
            panoLinkedin.Visibility = Visibility.Collapsed;
            btnDeleteLinkedin.Visibility = Visibility.Collapsed;
            MessageBox.Show("Your profile has been deleted");
            ResetApplication();
        }

        private void btnDeleteTwitter_Click(object sender, RoutedEventArgs e)
        {
            Settings.TwitterOAuthAppSettings = null;
            panoTwitter.Visibility = Visibility.Collapsed;
            btnDeleteTwitter.Visibility = Visibility.Collapsed;
            MessageBox.Show("Your profile has been deleted");
            ResetApplication();
        }

        /// <summary>
        /// hides the panels of the networks that are not connected
        /// </summary>
        private void ResetApplication()
        {
            bool isFacebook = true;
            bool isTwitter = true;
            bool isLinkedin = true;

            if (Settings.FacebookOAuthAppSettings == null)
            {
                panoFacebook.Visibility = Visibility.Collapsed;
                btnDeleteFacebook.Visibility = Visibility.Collapsed;
                isFacebook = false;
            }

            if (Settings.LinkedinOAuthAppSettings == null)
            {
                panoLinkedin.Visibility = Visibility.Collapsed;
                btnDeleteLinkedin.Visibility = Visibility.Collapsed;
                isLinkedin = false;
            }

            if (Settings.TwitterOAuthAppSettings == null)
            {
                panoTwitter.Visibility = Visibility.Collapsed;
                btnDeleteTwitter.Visibility = Visibility.Collapsed;
                isTwitter = false;
            }

            if (isFacebook == false && isLinkedin == false && isTwitter == false)
            {
                panoUpdate.Visibility = Visibility.Collapsed;
            }
        }

        private void btnAbout_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
        }
        #endregion EVENTS
    }
}
