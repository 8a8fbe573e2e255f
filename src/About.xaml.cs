/*
 * Shows the about page. The constructor only loads its markup, which holds the title panel and an
 * empty content grid.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SocialNetworkApp
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
