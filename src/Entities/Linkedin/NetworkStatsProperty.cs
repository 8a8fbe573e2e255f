/*
 * Names the LinkedIn property element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("property")]
    public class NetworkStatsProperty
    {
    }
}
