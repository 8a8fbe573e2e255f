/*
 * Maps a LinkedIn location element to its name and a nested country object.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlRoot("location")]
    public class Location
    {
        [XmlElement("name")]
        public string Name { get; set; }

        [XmlElement("country")]
        public Country Country { get; set; }
    }
}
