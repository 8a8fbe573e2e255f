/*
 * Holds a Facebook user as Graph names one inside another object: the author of an item, or one
 * of the people who liked it.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class FacebookFriend
    {
        [DataMember(Name = "id")]
        public string ID { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
