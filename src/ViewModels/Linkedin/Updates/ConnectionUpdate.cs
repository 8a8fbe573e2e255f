/*
 * Builds the display data for a LinkedIn update about a person, such as a new connection: the
 * person's name, or string.Empty without one, and the update's time as a local short date
 * followed by a short time. The status and question entries derive from it and read another text
 * of the update's content.
 */
using SocialNetworkApp.Entities.Linkedin;
using SocialNetworkApp.HelpersLibrary;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class ConnectionUpdate : IUpdateEntity
    {
        public string InformationUpdated { get; private set; }

        public string Timestamp { get; set; }

        public void FillInformations(Update update)
        {
            System.DateTime time = Helpers.ConvertToDatetime(update.Timestamp);
            Timestamp = time.ToShortDateString() + " " + time.ToShortTimeString();
            string information = update.UpdateContent == null ? null : ReadInformation(update.UpdateContent);
            InformationUpdated = information ?? string.Empty;
        }

        protected virtual string ReadInformation(UpdateContent content)
        {
            return content.Person == null ? null : content.Person.Name;
        }
    }
}
