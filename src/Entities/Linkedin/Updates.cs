/*
 * Reads the root of a LinkedIn network-updates answer, where each update element directly under
 * the root becomes one entry in Items.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlRoot("updates")]
    public class Updates : PagedCollection<Update>
    {
        [XmlElement("update")]
        public Collection<Update> Items { get; set; }
    }
}
