/*
 * Wraps the data array of a Facebook comment list. Arrays compare by reference, so the setter
 * skips only a reassignment of the same array instance.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class ListComm
    {
        private Comments[] m_aComments;

        [DataMember(Name = "data")]
        public Comments[] Comments
        {
            get { return m_aComments; }
            set
            {
                if (m_aComments != value)
                {
                    m_aComments = value;
                }
            }
        }
    }
}
