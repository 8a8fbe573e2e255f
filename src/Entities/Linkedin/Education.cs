/*
 * Maps one LinkedIn education element to a plain object through XmlSerializer, one element name
 * per property. Id and IsCurrent are typed, so their text must parse as an integer and an XML
 * boolean or deserialization fails. Elements that are absent leave their property at its default.
 */
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    [XmlType("education")]
    public class Education
    {
        [XmlElement("id")]
        public int Id { get; set; }

        [XmlElement("school-name")]
        public string SchoolName { get; set; }

        [XmlElement("notes")]
        public string Notes { get; set; }

        [XmlElement("activities")]
        public string Activities { get; set; }

        [XmlElement("degree")]
        public string Degree { get; set; }

        [XmlElement("field-of-study")]
        public string FieldOfStudy { get; set; }

        [XmlElement("start-date")]
        public Date StartDate { get; set; }

        [XmlElement("end-date")]
        public Date EndDate { get; set; }

        [XmlElement("is-current")]
        public bool IsCurrent { get; set; }
    }
}
