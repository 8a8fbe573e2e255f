using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// LinkedIn facets.
    /// </summary>
    [XmlRoot("facets")]
    public class Facets : PagedCollection<Facet>
    {
        /// <summary>
        /// Initializes a new instance of the Facets class
        /// </summary>
        public Facets()
        {
        }

        /// <summary>
        /// Gets or sets the facets
        /// </summary>
        [XmlElement("facet")]
        public Collection<Facet> Items { get; set; }
    }
}
