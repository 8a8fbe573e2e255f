/*
 * Holds one Facebook comment. A comment carries the id, author, message and creation time of a
 * feed item, so it reads them through Feed's members.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class Comments : Feed
    {
    }
}
