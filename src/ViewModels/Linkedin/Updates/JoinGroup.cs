/*
 * Represents a group-join update, which has no information text. FillInformations turns the
 * update's raw timestamp into a short date-and-time string for display.
 */
using SocialNetworkApp.HelpersLibrary;
using SocialNetworkApp.Entities.Linkedin;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class JoinGroup : IUpdateEntity
    {
        public string InformationUpdated
        {
            get { return string.Empty; }
        }
        public string Timestamp { get; set; }

        public void FillInformations(Update update)
        {
            System.DateTime time = Helpers.ConvertToDatetime(update.Timestamp);
            Timestamp = time.ToShortDateString() + " " + time.ToShortTimeString();
        }
    }
}
