/*
 * Builds the display data for a LinkedIn jobs update. It supplies no information line, only the
 * update's timestamp rendered as a local short date followed by a short time.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class JobsUpdate : IUpdateEntity
    {
        public string InformationUpdated
        {
            get { return string.Empty; }
        }

        public string Timestamp { get; set; }

        public void FillInformations(Entities.Linkedin.Update update)
        {
            var time = HelpersLibrary.Helpers.ConvertToDatetime(update.Timestamp);
            // Short date and time patterns follow the phone's current culture, so the same
            // timestamp reads differently across languages.
            this.Timestamp = time.ToShortDateString() + " " + time.ToShortTimeString();
        }
    }
}
