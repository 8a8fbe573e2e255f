/*
 * Holds one entry of a Facebook feed item's properties list, such as the length of a video.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class Properties
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        [DataMember(Name = "href")]
        public string Href { get; set; }
    }
}
