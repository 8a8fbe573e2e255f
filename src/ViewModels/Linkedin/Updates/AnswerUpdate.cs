/*
 * An answer update shows the title of the question answered, as a question update does.
 */
namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class AnswerUpdate : QuestionUpdate
    {
    }
}
