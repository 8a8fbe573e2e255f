/*
 * Names the LinkedIn facet element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("facet")]
    public class Facet
    {
    }
}
