/*
 * Decides, on the main thread, whether a KYC profile passes the appropriateness test and reports
 * the score behind the decision. Readiness comes from the ReadyStatusWrapper base, which is built
 * on the settings provider.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.ProfileManagement;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ProfileManagement
{
  [Export(InstanceKind.Singleton, typeof(IKycProfileManagementAppropriatenessTestService))]
  public class KycProfileManagementAppropriatenessTestService :
    ReadyStatusWrapper, IKycProfileManagementAppropriatenessTestService
  {
    private readonly IKycSettingsProvider _kycSettingsProvider;
    private readonly IKycProfileManagementRiskScoringProvider _scoringProvider;

    public KycProfileManagementAppropriatenessTestService(IKycProfileManagementRiskScoringProvider scoringProvider,
      IKycSettingsProvider kycSettingsProvider) : base(kycSettingsProvider)
    {
      ThreadAssert.IsMain();
      _scoringProvider = scoringProvider;
      _kycSettingsProvider = kycSettingsProvider;
    }

    public bool? TryPass(IKycProfile kycProfile, out int score)
    {
      ThreadAssert.IsMain();
      score = 0;
      // When not ready, the method returns null and the score stays 0.
      if (IsReady == false)
      {
        return null;
      }

      // When the per-country setting turns the test off, every profile passes with a fixed score
      // of 100 and the scoring provider is not called.
      if (_kycSettingsProvider.Settings.KycPerCountrySettingsSection
        .IsAppropriatenessTestPassedEnabled == false)
      {
        score = 100;
        return true;
      }

      score = _scoringProvider.CalculateScore(kycProfile);
      // A pass needs strictly more than 30: a total of 30 fails and 31 passes.
      return score > 30;
    }
  }
}
