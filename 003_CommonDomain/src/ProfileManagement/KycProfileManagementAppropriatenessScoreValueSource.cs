/*
 * Exposes the current KYC profile's appropriateness score as a nullable int value source bound to
 * the main thread. Invalidate is subscribed to the profile's Updated event and the test service's
 * IsReadyChanged event so the score is recomputed when either changes, and Dispose removes both
 * subscriptions.
 */
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Extensions;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ProfileManagement
{
  [Export(InstanceKind.Singleton, typeof(IKycProfileManagementAppropriatenessScoreValueSource))]
  public class KycProfileManagementAppropriatenessScoreValueSource :
    ValueSource<int?>, IKycProfileManagementAppropriatenessScoreValueSource
  {
    private readonly IKycProfile _kycProfile;
    private readonly IKycProfileManagementAppropriatenessTestService
      _kycProfileManagementAppropriatenessTestService;

    public KycProfileManagementAppropriatenessScoreValueSource(IKycProfile kycProfile,
      IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService)
      : base(ThreadKind.Main)
    {
      ThreadAssert.IsMain();
      _kycProfile = kycProfile;
      _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
      _kycProfile.Updated += Invalidate;
      _kycProfileManagementAppropriatenessTestService.IsReadyChanged += Invalidate;
    }

    protected override int? CalculateValue()
    {
      // Null marks the not-ready state. Without this check, TryPass would leave score at 0 and
      // not-ready would look like a real zero score.
      if (_kycProfileManagementAppropriatenessTestService.IsNotReady())
      {
        return null;
      }

      // The pass or fail flag is ignored and only the score is used. When the settings turn the
      // test off, the score comes back as 100.
      _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out int score);
      return score;
    }

    public void Dispose()
    {
      _kycProfile.Updated -= Invalidate;
      _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= Invalidate;
    }
  }
}
