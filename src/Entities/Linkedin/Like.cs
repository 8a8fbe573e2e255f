using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// Information about the LinkedIn members that liked your update.
    /// </summary>
    [XmlRoot("like")]
    public class Like
    {
        /// <summary>
        /// Initializes a new instance of the Like class
        /// </summary>
        public Like()
        {
        }

        /// <summary>
        /// Gets or sets information about the LinkedIn member like that update
        /// </summary>
        [XmlElement("person")]
        public Person Person { get; set; }
    }
}
