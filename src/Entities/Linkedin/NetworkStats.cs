/*
 * Reads LinkedIn network statistics: each property element under the root becomes an entry in
 * Items, and the paging attributes come from the base class.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlRoot("network-stats")]
    public class NetworkStats : PagedCollection<NetworkStatsProperty>
    {
        [XmlElement("property")]
        public Collection<NetworkStatsProperty> Items { get; set; }
    }
}
