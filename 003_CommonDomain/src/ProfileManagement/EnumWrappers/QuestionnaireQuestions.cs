/*
 * Declares one marker interface per questionnaire question. Each interface fixes the answer type
 * of IQuestionnaireEnum and adds no members of its own. Every answer type is nullable, so a
 * question can hold no value.
 */
using Common.Domain.ProfileManagement.Enums;

namespace Common.Domain.ProfileManagement.EnumWrappers
{
    // One answer type per KYC question: the answer's value, score and blank flag (see IQuestionnaireEnum).

    public interface IAmountOfForexTradesLast12Months : IQuestionnaireEnum<Enums.AmountOfForexTradesLast12Months?>
    {
    }

    /// <summary>
    /// Unprefixed enums such as AmountOfTrades resolve through the using directive.
    /// </summary>
    public interface IAmountOfTradesQuestion : IQuestionnaireEnum<AmountOfTrades?>
    {
    }

    /// <summary>
    /// The Enums. prefix picks the enum even if this namespace declares a type of the same name,
    /// which would otherwise take precedence over the using directive.
    /// </summary>
    public interface IAnnualIncome : IQuestionnaireEnum<Enums.AnnualIncome?>
    {
    }

    /// <summary>
    /// Yes/no questions share bool?, so this one, ICryptoExchangeQuestion, ILeverageQuestion and
    /// IStopOutQuestion are told apart only by their interface type.
    /// </summary>
    public interface IAreDerivativeProductsSuitable : IQuestionnaireEnum<bool?>
    {
    }

    public interface ICryptoExchangeQuestion : IQuestionnaireEnum<bool?>
    {
    }

    public interface ICryptoExperience : IQuestionnaireEnum<Enums.CryptoExperience?>
    {
    }

    public interface ICryptoUnitQuestion : IQuestionnaireEnum<Enums.CryptoUnitQuestion?>
    {
    }

    public interface IEmploymentArea : IQuestionnaireEnum<Enums.EmploymentArea?>
    {
    }

    public interface IEmploymentStatus : IQuestionnaireEnum<Enums.EmploymentStatus?>
    {
    }

    public interface IExpectedDepositQuestion : IQuestionnaireEnum<ExpectedDeposit?>
    {
    }

    public interface IFinancialCommitmentsQuestion : IQuestionnaireEnum<FinancialCommitments?>
    {
    }

    public interface IFinancialInstrumentExperience : IQuestionnaireEnum<Enums.FinancialInstrumentExperience?>
    {
    }

    public interface IForexExperienceInYears : IQuestionnaireEnum<Enums.ForexExperienceInYears?>
    {
    }

    public interface IHoldInvestmentQuestion : IQuestionnaireEnum<HoldInvestment?>
    {
    }

    public interface ILevelOfEducation : IQuestionnaireEnum<Enums.LevelOfEducation?>
    {
    }

    public interface ILeverageQuestion : IQuestionnaireEnum<bool?>
    {
    }

    public interface IMarginQuestion : IQuestionnaireEnum<Enums.MarginQuestion?>
    {
    }

    public interface IMaritalStatusQuestion : IQuestionnaireEnum<MaritalStatus?>
    {
    }

    public interface IMaximumVolumeQuestion : IQuestionnaireEnum<MaximumVolume?>
    {
    }

    public interface IPeriodOfExecutionQuestion : IQuestionnaireEnum<PeriodOfExecution?>
    {
    }

    public interface IRelevantEducationQuestion : IQuestionnaireEnum<RelevantEducation?>
    {
    }

    public interface IRiskLosingQuestion : IQuestionnaireEnum<RiskLosing?>
    {
    }

    public interface IStocksExperienceInYears : IQuestionnaireEnum<Enums.StocksExperienceInYears?>
    {
    }

    public interface IStopOutQuestion : IQuestionnaireEnum<bool?>
    {
    }

    public interface ITotalEstimatedNetWorth : IQuestionnaireEnum<Enums.TotalEstimatedNetWorth?>
    {
    }

    public interface ITradingPurposeQuestion : IQuestionnaireEnum<TradingPurpose?>
    {
    }
}
