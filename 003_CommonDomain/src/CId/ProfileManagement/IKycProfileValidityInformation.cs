/*
 * Exposes one read-only validity flag per Kyc profile field or questionnaire answer, with no
 * values of its own. A single argument-less Updated event covers every flag, so listeners re-read
 * whichever flags they display. The flags run parallel to IKycProfile but not one to one: some
 * flags have no matching profile property.
 */
using System;

namespace Common.Domain.CId.ProfileManagement
{
    public interface IKycProfileValidityInformation
    {
        /// <summary>
        /// Flags such as the stocks, nationality, objective, risk-warning and US tax-code ones have
        /// no matching property on IKycProfile, so they cannot be traced back to a field of that
        /// interface.
        /// </summary>
        bool AmountOfForexTradesLast12MonthsValid { get; }
        bool AmountOfStocksTradesLast12MonthsValid { get; }
        bool AnnualIncomeValid { get; }
        bool AreDerivativeProductsSuitableValid { get; }
        bool AverageValueSizePerTransactionValid { get; }
        bool CityValid { get; }
        bool CountryValid { get; }
        bool DateOfBirthValid { get; }
        bool EmailValid { get; }
        bool EmploymentAreaValid { get; }
        bool EmploymentStatusValid { get; }
        bool FinancialExperienceDetailsValid { get; }
        bool FirstNameValid { get; }
        bool ForexExperienceInYearsValid { get; }
        bool IsAppropriatenessTestPassedValid { get; }
        bool IsFinancialExperienceDeclaredValid { get; }
        bool IsForexExperienceDeclaredValid { get; }
        bool IsStocksExperienceDeclaredValid { get; }
        bool IsUsCitizenForTaxPurposeValid { get; }
        bool LevelOfEducationValid { get; }
        bool NationalityValid { get; }
        bool ObjectiveValid { get; }
        bool PhoneValid { get; }
        bool RiskWarningValid { get; }
        bool RiskWarningAcknowledgedValid { get; }
        bool SourceOfIncomeValid { get; }
        bool StocksExperienceInYearsValid { get; }
        bool StreetAddressValid { get; }
        bool SurnameValid { get; }
        bool TotalEstimatedNetWorthValid { get; }
        bool MaritalStatusValid { get; }
        bool AmountOfTradesValid { get; }
        bool PeriodOfExecutionValid { get; }
        bool RelevantEducationValid { get; }
        bool MaximumVolumeValid { get; }
        bool ExpectedDepositValid { get; }
        /// <summary>
        /// UserAgreementValid pairs with IKycProfile.UserAgreement, a plain bool, so unlike the
        /// nullable answers it has no unanswered state of its own.
        /// </summary>
        bool UserAgreementValid { get; }
        bool UsTaxCodeValid { get; }
        bool ZipValid { get; }

        /// <summary>
        /// This group and the next match IKycProfile's crypto, margin, stop-out, leverage and
        /// commitment-style question properties, alongside some experience flags with no direct
        /// profile counterpart.
        /// </summary>
        bool EmploymentAreaDetailsValid { get; }
        bool DesiredAccountLeverageValid { get; }
        bool ExperienceInForexValid { get; }
        bool ExperienceDeclaredValid { get; }
        bool CryptoExchangeQuestionValid { get; }
        bool CryptoExperienceValid { get; }
        bool CryptoUnitQuestionValid { get; }

        bool FinancialInstrumentExperienceValid { get; }
        bool LeverageQuestionValid { get; }
        bool MarginQuestionValid { get; }
        bool StopOutQuestionValid { get; }
        bool FinancialCommitmentsValid { get; }
        bool TradingPurposeValid { get; }
        bool RiskLosingValid { get; }
        bool HoldInvestmentValid { get; }

        /// <summary>
        /// One signal for every flag; nothing in it tells which flag changed.
        /// </summary>
        event Action Updated;
    }
}
