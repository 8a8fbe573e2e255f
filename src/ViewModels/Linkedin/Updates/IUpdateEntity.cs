/*
 * One entry of the LinkedIn updates list: the text that the update carries and its time, both
 * filled from the raw update by FillInformations.
 */
using SocialNetworkApp.Entities.Linkedin;

namespace SocialNetworkApp.ViewModels.Linkedin.Updates
{
    public interface IUpdateEntity
    {
        string InformationUpdated { get; }

        string Timestamp { get; }

        void FillInformations(Update update);
    }
}
