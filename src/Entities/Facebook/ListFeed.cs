/*
 * Wraps the data array of a Facebook feed or statuses list.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class ListFeed
    {
        [DataMember(Name = "data")]
        public Feed[] Feeds { get; set; }
    }
}
