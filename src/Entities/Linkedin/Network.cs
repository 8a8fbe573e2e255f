using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// LinkedIn network stats.
    /// </summary>
    [XmlRoot("network")]
    public class Network
    {
        /// <summary>
        /// Initializes a new instance of the Network class
        /// </summary>
        public Network()
        {
        }

        /// <summary>
        /// Gets or sets the properties of network stats
        /// </summary>
        [XmlArray("network-stats")]
        [XmlArrayItem("property")]
        public Collection<NetworkStatsProperty> NetworkStats { get; set; }

        /// <summary>
        /// Gets or sets the most recent LinkedIn update
        /// </summary>
        [XmlElement("updates")]
        public Updates Updates { get; set; }
    }
}
