/*
 * Tells whether the app runs as a trial, as the phone's store licence says.
 */
using Microsoft.Phone.Marketplace;

namespace SocialNetworkApp
{
    public static class ApplicationLicence
    {
        public static bool IsTrial
        {
            get { return new LicenseInformation().IsTrial(); }
        }
    }
}
