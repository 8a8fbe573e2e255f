/*
 * Holds one Facebook feed item read by the data contract serializer and shapes some fields for
 * display. The type field is exposed three ways as visibility strings, so a template shows only
 * the status, link or photo part that matches. The picture address is URL-decoded and the creation
 * time is reformatted on each read.
 */
using System;
using System.Net;
using System.Runtime.Serialization;

namespace SocialNetworkApp.Entities.Facebook
{
    [DataContract]
    public class Feed
    {
        /// <summary>
        /// Protected so that derived item types can read and set the id and author directly.
        /// </summary>
        protected string m_strID;

        protected FacebookFriend m_fbfFrom;

        private string m_strMessage;
        private string m_strType;
        private string m_strDescription;
        private string m_strName;
        private Properties[] m_aProperties;
        private string m_strCaption;
        private string m_strpicture;
        private string m_strCreated_time;
        private string m_strUpdated_time;
        private NbrLikes m_nbrLikes;
        private NbrComments m_nbrComments;

        [DataMember(Name = "id")]
        public string ID
        {
            get { return m_strID; }
            set { m_strID = value; }
        }
        [DataMember(Name = "from")]
        public FacebookFriend From
        {
            get { return m_fbfFrom; }
            set { m_fbfFrom = value; }
        }
        [DataMember(Name = "message")]
        public string Message
        {
            get { return m_strMessage; }
            set { m_strMessage = value; }
        }
        [DataMember(Name = "type")]
        public string Type
        {
            get
            {
                // Example: a type of "status" makes Type return "Visible" while TypeLink and
                // TypePhoto return "Collapsed". A type matching none of the three collapses all
                // three.
                if (m_strType == "status")
                    return "Visible";
                else
                    return "Collapsed";
            }
            set { m_strType = value; }
        }
        public string TypeLink
        {
            get
            {
                if (m_strType == "link")
                    return "Visible";
                else
                    return "Collapsed";
            }
            // All three setters write the same field, so whichever one is set last decides the
            // result of all three getters.
            set { m_strType = value; }
        }
        public string TypePhoto
        {
            get
            {
                if (m_strType == "photo")
                    return "Visible";
                else
                    return "Collapsed";
            }
            set { m_strType = value; }
        }
        [DataMember(Name = "description")]
        public string Description
        {
            get { return m_strDescription; }
            set { m_strDescription = value; }
        }
        [DataMember(Name = "name")]
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
        [DataMember(Name = "properties")]
        public Properties[] Properties
        {
            get { return m_aProperties; }
            set { m_aProperties = value; }
        }
        [DataMember(Name = "caption")]
        public string Caption
        {
            get { return m_strCaption; }
            set { m_strCaption = value; }
        }
        [DataMember(Name = "picture")]
        public string Picture
        {
            // Decoding happens on every read, and the stored value keeps its encoded form.
            get { return HttpUtility.UrlDecode(m_strpicture); }
            set { m_strpicture = value; }
        }
        [DataMember(Name = "created_time")]
        public string Created_time
        {
            get
            {
                // Parsing uses the phone's current culture. A null field gives DateTime.MinValue,
                // and text it cannot read throws a FormatException.
                var date = Convert.ToDateTime(m_strCreated_time);
                // Produces day, month and four-digit year followed by 24-hour time, with the slash
                // and colon replaced by the culture's own separators.
                return string.Format("{0:dd/MM/yyyy HH:mm:ss}", date);
            }
            set { m_strCreated_time = value; }
        }
        [DataMember(Name = "updated_time")]
        public string Updated_time
        {
            get { return m_strUpdated_time; }
            set { m_strUpdated_time = value; }
        }
        [DataMember(Name = "likes")]
        public NbrLikes likes
        {
            get { return m_nbrLikes; }
            set { m_nbrLikes = value; }
        }
        [DataMember(Name = "comments")]
        public NbrComments Comments
        {
            get { return m_nbrComments; }
            set { m_nbrComments = value; }
        }
    }
}
