/*
 * Names the LinkedIn application element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("application")]
    public class Application
    {
    }
}
