/*
 * Exposes, as a nullable bool value source bound to the main thread, whether the current KYC
 * profile passes the appropriateness test, by delegating to the test service's TryPass. Invalidate
 * is hooked to the profile's Updated event and to the service's IsReadyChanged event so the result
 * is recomputed when either changes. Dispose detaches both handlers.
 */
using Common.Domain.CId.ProfileManagement;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Domain.ProfileManagement
{
  [Export(InstanceKind.Singleton, typeof(IKycProfileManagementAppropriatenessPassValueSource))]
  public class KycProfileManagementAppropriatenessPassValueSource :
    ValueSource<bool?>, IKycProfileManagementAppropriatenessPassValueSource
  {
    private readonly IKycProfile _kycProfile;
    private readonly IKycProfileManagementAppropriatenessTestService
      _kycProfileManagementAppropriatenessTestService;

    public KycProfileManagementAppropriatenessPassValueSource(IKycProfile kycProfile,
      IKycProfileManagementAppropriatenessTestService kycProfileManagementAppropriatenessTestService)
      : base(ThreadKind.Main)
    {
      ThreadAssert.IsMain();

      _kycProfile = kycProfile;
      _kycProfile.Updated += Invalidate;
      _kycProfileManagementAppropriatenessTestService = kycProfileManagementAppropriatenessTestService;
      _kycProfileManagementAppropriatenessTestService.IsReadyChanged += Invalidate;
    }

    protected override bool? CalculateValue()
    {
      // The result is null while the service is not ready, true or false otherwise. The score
      // out-parameter is discarded here because the score value source exposes it.
      return _kycProfileManagementAppropriatenessTestService.TryPass(_kycProfile, out _);
    }

    public void Dispose()
    {
      _kycProfile.Updated -= Invalidate;
      _kycProfileManagementAppropriatenessTestService.IsReadyChanged -= Invalidate;
    }
  }
}
