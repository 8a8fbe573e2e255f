/*
 * Holds the request URLs used by the feed control, plus two XML-mapped types for share sources and
 * standard profile requests.
 */
using System.ComponentModel;
using System.Xml.Serialization;


namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// Defines the URLs of the LinkedIn API resources.
    /// </summary>
    public class Urls
    {
        /// <summary>
        /// The Description attributes are metadata only. The field list in this URL asks for just
        /// the profile values that the feed header displays.
        /// </summary>
        [Description("url to access the user's profile")]
        public const string UserProfileUrl = "https://api.linkedin.com/v1/people/~:(first-name,last-name,picture-url,current-status,current-status-timestamp)";

        [Description("url to access the user's feed")]
        public const string UserNetworkUpdateUrl = "https://api.linkedin.com/v1/people/~/network/updates?scope=self";

        /// <summary>
        /// The {0} placeholder must be filled in, for example with string.Format, before this URL
        /// is used.
        /// </summary>
        [Description("url to post to the user's feed")]
        public const string UserPostUpdateUrl = "https://api.linkedin.com/v1/people/~/person-activities?verifier={0}";
    }

    [XmlType("source")]
    public class ShareSource
    {
        [XmlElement("service-provider")]
        public ServiceProvider ServiceProvider { set; get; }

        [XmlElement("application")]
        public Application Application { set; get; }
    }

    [XmlRoot("api-standard-profile-request")]
    public class ApiRequest
    {
        [XmlElement(ElementName = "url")]
        public string Url { get; set; }

        /// <summary>
        /// Serializes as a headers element that wraps one http-header element per item.
        /// </summary>
        [XmlArray(ElementName = "headers"), XmlArrayItem("http-header")]
        public System.Collections.ObjectModel.Collection<HttpHeader> Headers { get; set; }
    }
}
