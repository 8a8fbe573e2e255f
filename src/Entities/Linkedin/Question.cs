using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SocialNetworkApp.Entities.Linkedin
{
    /// <summary>
    /// LinkedIn Question.
    /// </summary>
    [XmlType("question")]
    public class Question
    {
        /// <summary>
        /// Initializes a new instance of the Question class
        /// </summary>
        public Question()
        {
        }

        /// <summary>
        /// Gets or sets the ID of the LinkedIn question
        /// </summary>
        [XmlElement("id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets the title of the LinkedIn question
        /// </summary>
        [XmlElement("title")]
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the person that made the LinkedIn question
        /// </summary>
        [XmlElement("author")]
        public Person Author { get; set; }

        /// <summary>
        /// Gets or sets the LinkedIn question categories
        /// </summary>
        [XmlArray("question-categories")]
        [XmlArrayItem("question-category")]
        public Collection<QuestionCategory> QuestionCategories { get; set; }

        /// <summary>
        /// Gets or sets the LinkedIn question answers
        /// </summary>
        [XmlArray("answers")]
        [XmlArrayItem("answer")]
        public Collection<Answer> Answers { get; set; }

        /// <summary>
        /// Gets or sets the URL to the LinkedIn question
        /// </summary>
        [XmlElement("web-url")]
        public string WebUrl { get; set; }
    }
}
