/*
 * The placeholder row of the LinkedIn updates list when the answer holds no update.
 */
using SocialNetworkApp.Entities.Linkedin;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public class EmptyEntity : IUpdateEntity
    {
        public string InformationUpdated
        {
            get { return "No update"; }
        }

        public string Timestamp
        {
            get { return string.Empty; }
        }

        public void FillInformations(Update update)
        {
        }
    }
}
