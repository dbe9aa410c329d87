/*
 * Declares the editable Kyc profile: contact and personal fields, tax and financial answers, and a
 * long set of experience and suitability answers. Most answers are held as wrapper interfaces
 * rather than raw values. Every property except Status has a setter. A single parameterless
 * Updated event serves as the change signal for the whole profile. IKycProfileRepository exposes
 * the instance and saves it.
 */
using System;
using Common.Domain.ProfileManagement.EnumWrappers;
using Common.Domain.Repositories.Countries;
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfile
    {
        /// <summary>
        /// Nullable, so an unanswered question (null) stays distinct from an explicit false;
        /// SourceOfIncome and DateOfBirth follow the same pattern.
        /// </summary>
        bool? IsUsCitizenForTaxPurpose { get; set; }
        ILevelOfEducation LevelOfEducation { get; set; }
        IAnnualIncome AnnualIncome { get; set; }
        SourceOfIncome? SourceOfIncome { get; set; }
        ITotalEstimatedNetWorth TotalEstimatedNetWorth { get; set; }

        IEmploymentStatus EmploymentStatus { get; set; }
        IEmploymentArea EmploymentArea { get; set; }
        IAmountOfForexTradesLast12Months AmountOfForexTradesLast12Months { get; set; }
        IAreDerivativeProductsSuitable AreDerivativeProductsSuitable { get; set; }
        IForexExperienceInYears ForexExperienceInYears { get; set; }
        IFinancialInstrumentExperience FinancialInstrumentExperience { get; set; }
        IMarginQuestion MarginQuestion { get; set; }
        IStopOutQuestion StopOutQuestion { get; set; }
        ILeverageQuestion LeverageQuestion { get; set; }
        ICryptoExperience CryptoExperience { get; set; }
        ICryptoExchangeQuestion CryptoExchangeQuestion { get; set; }
        ICryptoUnitQuestion CryptoUnitQuestion { get; set; }
        IMaritalStatusQuestion MaritalStatusQuestion { get; set; }
        IAmountOfTradesQuestion AmountOfTradesQuestion { get; set; }
        IPeriodOfExecutionQuestion PeriodOfExecutionQuestion { get; set; }
        IRelevantEducationQuestion RelevantEducationQuestion { get; set; }
        IMaximumVolumeQuestion MaximumVolumeQuestion { get; set; }
        IExpectedDepositQuestion ExpectedDepositQuestion { get; set; }
        IFinancialCommitmentsQuestion FinancialCommitmentsQuestion { get; set; }
        ITradingPurposeQuestion TradingPurposeQuestion { get; set; }
        IRiskLosingQuestion RiskLosingQuestion { get; set; }
        IHoldInvestmentQuestion HoldInvestmentQuestion { get; set; }

        string City { get; set; }
        ICountry Country { get; set; }
        DateTime? DateOfBirth { get; set; }
        string Email { get; set; }
        string FirstName { get; set; }
        string Phone { get; set; }
        /// <summary>
        /// Status is the only property without a setter, so callers cannot assign it through this
        /// interface.
        /// </summary>
        Status Status { get; }
        string StreetAddress { get; set; }
        string Surname { get; set; }
        bool UserAgreement { get; set; }
        string Zip { get; set; }

        /// <summary>
        /// SkipKycDocumentsTimestamp is nullable while SkipDocumentsIsAvailable is a plain bool, so
        /// the flag always has a value even when no timestamp is set.
        /// </summary>
        bool SkipDocumentsIsAvailable { get; set; }
        DateTime? SkipKycDocumentsTimestamp { get; set; }
        long RegionId { get; set; }

        /// <summary>
        /// The handler gets no argument saying which field changed, so listeners re-read what they
        /// need.
        /// </summary>
        event Action Updated;
    }
}
