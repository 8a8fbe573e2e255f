/*
 * Holds a twitter-account XML element for XmlSerializer, mapping its provider-account-id and
 * provider-account-name children onto Id and Name.
 */
using System.Xml;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("twitter-account")]
    public class TwitterAccount
    {
        public TwitterAccount() { }

        #region Properties
        [XmlElement("provider-account-id")]
        public string Id { get; set; }

        [XmlElement("provider-account-name")]
        public string Name { get; set; }

        #endregion
    }
}
