/*
 * Names the LinkedIn question-category element; none of its values is read yet.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("question-category")]
    public class QuestionCategory
    {
    }
}
