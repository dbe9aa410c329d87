/*
 * Lists the questions of the KYC questionnaire section, numbered explicitly from 0 to 19. Because
 * each number is written out, a new member needs its own unused value. Two members given the same
 * value would compare equal and could not be told apart.
 */
namespace Common.Domain.Kyc
{
    public enum KycQuestionnaireSectionProperty
    {
        IsUsCitizenForTaxPurpose = 0,
        MaritalStatusQuestion = 1,
        LevelOfEducation = 2,
        EmploymentStatus = 3,
        EmploymentArea = 4,
        AmountOfTradesQuestion = 5,
        PeriodOfExecutionQuestion = 6,
        StopOutQuestion = 7,
        RelevantEducationQuestion = 8,
        MarginQuestion = 9,
        MaximumVolumeQuestion = 10,
        LeverageQuestion = 11,
        SourceOfIncome = 12,
        AnnualIncome = 13,
        TotalEstimatedNetWorth = 14,
        ExpectedDepositQuestion = 15,
        FinancialCommitmentsQuestion = 16,
        TradingPurposeQuestion = 17,
        RiskLosingQuestion = 18,
        HoldInvestmentQuestion = 19
    }
}
