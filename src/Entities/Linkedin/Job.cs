/*
 * Names the LinkedIn job element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("job")]
    public class Job
    {
    }
}
