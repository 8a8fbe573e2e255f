/*
 * Names the LinkedIn date element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("date")]
    public class Date
    {
    }
}
