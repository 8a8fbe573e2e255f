/*
 * Names the LinkedIn service-provider element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("service-provider")]
    public class ServiceProvider
    {
    }
}
