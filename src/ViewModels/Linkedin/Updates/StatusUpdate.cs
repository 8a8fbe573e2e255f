/*
 * Builds the display data for a LinkedIn status update: the new status and the update's time.
 */
using SocialNetworkApp.Entities.Linkedin;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class StatusUpdate : ConnectionUpdate
    {
        protected override string ReadInformation(UpdateContent content)
        {
            return content.Person == null ? null : content.Person.CurrentStatus;
        }
    }
}
