/*
 * Stand-in for the phone store's Microsoft.Phone.Marketplace.LicenseInformation. There is no
 * store here, so the app always runs unpaid: a trial.
 */
namespace Microsoft.Phone.Marketplace
{
    public sealed class LicenseInformation
    {
        public bool IsTrial()
        {
            return true;
        }
    }
}
