using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// LinkedIn HTTP header.
    /// </summary>
    [XmlType("http-header")]
    public class HttpHeader
    {
        /// <summary>
        /// Initializes a new instance of the HttpHeader class
        /// </summary>
        public HttpHeader()
        {
        }

        /// <summary>
        /// Gets or sets the LinkedIn HTTP header name
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the LinkedIn HTTP header value
        /// </summary>
        [XmlElement("value")]
        public string Value { get; set; }
    }
}
