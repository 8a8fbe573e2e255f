/*
 * Names the LinkedIn country element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("country")]
    public class Country
    {
    }
}
