/*
 * Computes a KYC risk score as the plain sum of the Score of each answered profile field and logs
 * the total at Info level. It is called by the appropriateness test service each time that service
 * evaluates a profile with the test enabled.
 */
using Common.Domain.CId.ProfileManagement;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.ProfileManagement
{
  [Export(InstanceKind.Singleton, typeof(IKycProfileManagementRiskScoringProvider))]
  public class KycProfileManagementRiskScoringProvider : IKycProfileManagementRiskScoringProvider
  {
    private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(KycProfileManagementRiskScoringProvider));

    public int CalculateScore(IKycProfile kycProfile)
    {
      // Each of the 25 fields adds its Score, or 0 when the field is null, so an empty profile
      // scores 0. For example, a profile with only LevelOfEducation scoring 10 and AnnualIncome
      // scoring 25 gives 35, which is above the pass threshold of 30. The total is not clamped to
      // any range. A new profile question changes the result only if it is added to this sum.
      int riskScore = (kycProfile.LevelOfEducation?.Score ?? 0) +
                       (kycProfile.EmploymentStatus?.Score ?? 0) +
                       (kycProfile.EmploymentArea?.Score ?? 0) +
                       (kycProfile.ForexExperienceInYears?.Score ?? 0) +
                       (kycProfile.AmountOfForexTradesLast12Months?.Score ?? 0) +
                       (kycProfile.FinancialInstrumentExperience?.Score ?? 0) +
                       (kycProfile.MarginQuestion?.Score ?? 0) +
                       (kycProfile.StopOutQuestion?.Score ?? 0) +
                       (kycProfile.LeverageQuestion?.Score ?? 0) +
                       (kycProfile.CryptoExperience?.Score ?? 0) +
                       (kycProfile.CryptoUnitQuestion?.Score ?? 0) +
                       (kycProfile.CryptoExchangeQuestion?.Score ?? 0) +
                       (kycProfile.MaritalStatusQuestion?.Score ?? 0) +
                       (kycProfile.AmountOfTradesQuestion?.Score ?? 0) +
                       (kycProfile.PeriodOfExecutionQuestion?.Score ?? 0) +
                       (kycProfile.RelevantEducationQuestion?.Score ?? 0) +
                       (kycProfile.MaximumVolumeQuestion?.Score ?? 0) +
                       (kycProfile.ExpectedDepositQuestion?.Score ?? 0) +
                       (kycProfile.HoldInvestmentQuestion?.Score ?? 0) +
                       (kycProfile.RiskLosingQuestion?.Score ?? 0) +
                       (kycProfile.TradingPurposeQuestion?.Score ?? 0) +
                       (kycProfile.FinancialCommitmentsQuestion?.Score ?? 0) +
                       (kycProfile.TotalEstimatedNetWorth?.Score ?? 0) +
                       (kycProfile.AnnualIncome?.Score ?? 0) +
                       (kycProfile.AreDerivativeProductsSuitable?.Score ?? 0);

      // Every calculation is logged, including repeated ones for the same profile each time a
      // value source recomputes.
      _logger.Info($"Calculate KYC Score: {riskScore}");
      return riskScore;
    }
  }
}
