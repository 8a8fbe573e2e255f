/*
 * Holds the comments of a Facebook feed item: the latest comments and their count.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class NbrComments
    {
        [DataMember(Name = "data")]
        public Comments[] Data { get; set; }

        [DataMember(Name = "count")]
        public int Count { get; set; }
    }
}
