/*
 * Base for LinkedIn list results that reads the paging attributes total, start and count from the
 * list's root element; subclasses add the item elements.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    public class PagedCollection<T>
    {
        [XmlAttribute(AttributeName = "total")]
        public int Total { get; set; }

        [XmlAttribute(AttributeName = "start")]
        public int Start { get; set; }

        [XmlAttribute(AttributeName = "count")]
        public int NumberOfResults { get; set; }
    }
}
