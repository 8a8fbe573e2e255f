/*
 * Names the LinkedIn answer element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("answer")]
    public class Answer
    {
    }
}
