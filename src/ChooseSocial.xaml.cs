/*
 * Starting page that lists the three networks and routes a tap to the sign-in page, passing the
 * network as a query value. LinkedIn and Twitter first check the trial licence, and in trial mode
 * they offer the store page instead of navigating. The list selection is cleared after every tap
 * so that the same entry can be picked again.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SocialNetworkApp
{
    public partial class ChooseSocial : PhoneApplicationPage
    {
        public ChooseSocial()
        {
            InitializeComponent();
        }

        public void ShowMarketplace()
        {
            // OK opens the store detail page; Cancel just closes the box and leaves the user on
            // the list.
            var messageBoxResult = MessageBox.Show("This option is only available in the unlocked version",
                "Not available", MessageBoxButton.OKCancel);

            if (messageBoxResult == MessageBoxResult.OK)
            {
                var marketPlaceDetailTask = new Microsoft.Phone.Tasks.MarketplaceDetailTask();
                marketPlaceDetailTask.Show();
            }
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection below raises this handler again with -1, and this check ends
            // that second call.
            if (this.listSocial.SelectedIndex != -1)
            {
                Uri link = null;

                // The cast requires the enum's values to follow the list order in the page markup:
                // Facebook 0, LinkedIn 1, Twitter 2. Tapping LinkedIn gives index 1 and takes the
                // LinkedIn case.
                switch ((HelpersLibrary.Social)this.listSocial.SelectedIndex)
                {
                    case HelpersLibrary.Social.Facebook:
                        link = new Uri("/SignIn.xaml?social=Facebook", UriKind.Relative);
                        break;

                    case HelpersLibrary.Social.Linkedin:
                        //if Licence == trial
                        if (ApplicationLicence.IsTrial)
                        {
                            ShowMarketplace();
                        }
                        else
                        {
                            link = new Uri("/SignIn.xaml?social=LinkedIn", UriKind.Relative);
                        }
                        break;

                    case HelpersLibrary.Social.Twitter:
                        //if Licence == trial
                        if (ApplicationLicence.IsTrial)
                        {
                            ShowMarketplace();
                        }
                        else
                        {
                            link = new Uri("/SignIn.xaml?social=Twitter", UriKind.Relative);
                        }
                        break;

                    default:
                        // Reached for any index without a case, before the selection has been
                        // cleared.
                        throw new Exception("You need to choose a valid social network");
                }

                listSocial.SelectedIndex = -1;

                // Stays null when the trial box was shown, so no navigation happens in that case.
                if (link != null)
                {
                    NavigationService.Navigate(link);
                }
            }
        }
    }
}
