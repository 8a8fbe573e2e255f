/*
 * Maps one LinkedIn network update: its type code, its time in milliseconds since 1 January 1970
 * and its content.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("update")]
    public class Update
    {
        [XmlElement("timestamp")]
        public long Timestamp { get; set; }

        [XmlElement("update-type")]
        public string UpdateType { get; set; }

        [XmlElement("update-content")]
        public UpdateContent UpdateContent { get; set; }
    }
}
