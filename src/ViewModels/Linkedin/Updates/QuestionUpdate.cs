/*
 * Builds the display data for a LinkedIn question update: the question's title and the update's
 * time.
 */
using SocialNetworkApp.Entities.Linkedin;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class QuestionUpdate : ConnectionUpdate
    {
        protected override string ReadInformation(UpdateContent content)
        {
            return content.Question == null ? null : content.Question.Title;
        }
    }
}
