/*
 * Reads the content part of a LinkedIn update. Only the child elements that are present get
 * filled, so Person, Question and Job may each be null.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("update-content")]
    public class UpdateContent
    {
        [XmlElement("person")]
        public Person Person { get; set; }

        [XmlElement("question")]
        public Question Question { get; set; }

        [XmlElement("job")]
        public Job Job { get; set; }
    }
}
