/*
 * Holds the likes of a Facebook feed item: the people who liked it and their count.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class NbrLikes
    {
        [DataMember(Name = "data")]
        public FacebookFriend[] Data { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }
    }
}
