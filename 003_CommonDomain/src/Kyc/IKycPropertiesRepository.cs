/*
 * Holds repository items for three KYC section property sets: questionnaire, final and details.
 * GetKycFinalSectionDocumentsProperties returns the final-section document properties that apply
 * to a given KycGuiSettings.
 */
using System.Collections.Generic;
using Common.Domain.Repositories.Collections;
using Core.GuiSettings.Kyc;

namespace Common.Domain.Kyc
{
    public interface IKycPropertiesRepository
    {
        IRepositoryItems<KycQuestionnaireSectionProperty> QuestionnaireSectionProperties { get; }
        IRepositoryItems<KycFinalSectionProperty> FinalSectionProperties { get; }
        IRepositoryItems<KycDetailsSectionsProperty> DetailsSectionProperties { get; }

        IEnumerable<KycFinalSectionProperty> GetKycFinalSectionDocumentsProperties(KycGuiSettings kycGuiSettings);
    }
}
