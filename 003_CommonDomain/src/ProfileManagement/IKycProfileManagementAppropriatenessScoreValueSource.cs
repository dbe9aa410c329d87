using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
  /// <summary>
  /// The KYC profile's appropriateness score; null while the test is not ready.
  /// </summary>
  public interface IKycProfileManagementAppropriatenessScoreValueSource : IValueSource<int?>
  {
  }
}
