/*
 * Reads a LinkedIn likes list, where each like element directly under the root becomes one entry
 * in Items.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlRoot("likes")]
    public class Likes : PagedCollection<Like>
    {
        [XmlElement("like")]
        public Collection<Like> Items { get; set; }        
    }
}
