/*
 * Maps a LinkedIn person element, such as the root of a profile answer. Name joins the first and
 * last names for display, and the status time is in milliseconds since 1 January 1970.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlRoot("person")]
    public class Person
    {
        [XmlElement("first-name")]
        public string FirstName { get; set; }

        [XmlElement("last-name")]
        public string LastName { get; set; }

        [XmlElement("picture-url")]
        public string PictureUrl { get; set; }

        [XmlElement("current-status")]
        public string CurrentStatus { get; set; }

        [XmlElement("current-status-timestamp")]
        public long CurrentStatusTimestamp { get; set; }

        public string Name
        {
            get { return (FirstName + " " + LastName).Trim(); }
        }
    }
}
