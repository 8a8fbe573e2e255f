/*
 * Holds a Facebook profile read from JSON by the data contract serializer. Every string getter
 * turns a missing value into an empty string, so bindings and string code never see null, while
 * the stored field keeps the null. The hometown getter follows the same rule by handing out an
 * object with an empty name.
 */
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{

    [DataContract]
    public class User
    {
        private string m_strID;
        private string m_strName;
        private string m_strFirstName;
        private string m_strLastName;
        private string m_strGender;
        private string m_strpolitical;
        private string m_strbirthday;
        private string m_strLink;
        private FBHomeTown m_fbjtHomeTown;

        [DataMember(Name = "id")]
        public string ID
        {
            get { return m_strID ?? ""; }
            set { m_strID = value; }
        }

        /// <summary>
        /// Built from the raw id field rather than the ID getter. With no id, the format inserts
        /// nothing and that path segment is empty.
        /// </summary>
        public string PicLink
        {
            get { return string.Format("http://graph.facebook.com/{0}/picture?type=large", m_strID); }
        }

        [DataMember(Name = "name")]
        public string Name
        {
            get { return m_strName ?? ""; }
            set { m_strName = value; }
        }
        [DataMember(Name = "first_name")]
        public string first_name
        {
            get { return m_strFirstName ?? ""; }
            set { m_strFirstName = value; }
        }
        [DataMember(Name = "last_name")]
        public string last_name
        {
            get { return m_strLastName ?? ""; }
            set { m_strLastName = value; }
        }
        [DataMember(Name = "gender")]
        public string Gender
        {
            get { return m_strGender ?? ""; }
            set { m_strGender = value; }
        }
        [DataMember(Name = "political")]
        public string political
        {
            get { return m_strpolitical ?? ""; }
            set { m_strpolitical = value; }
        }
        [DataMember(Name = "birthday")]
        public string birthday
        {
            get { return m_strbirthday ?? ""; }
            set { m_strbirthday = value; }
        }
        [DataMember(Name = "link")]
        public string Link
        {
            get { return m_strLink ?? ""; }
            set { m_strLink = value; }
        }
        [DataMember(Name = "hometown")]
        public FBHomeTown HomeTown
        {
            // The fallback object is created anew on each read and never stored, so setting its
            // Name leaves this user unchanged.
            get { return m_fbjtHomeTown ?? new FBHomeTown() { Name = "" }; }
            set { m_fbjtHomeTown = value; }
        }

        /// <summary>
        /// Read from the hometown object's name field, with the same empty-string rule on read.
        /// </summary>
        [DataContract]
        public class FBHomeTown
        {
            private string m_strName;
            [DataMember(Name = "name")]
            public string Name
            {
                get { return m_strName ?? ""; }
                set { m_strName = value; }
            }
        }
    }
}
