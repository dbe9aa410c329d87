using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
  /// <summary>
  /// Whether the KYC profile passes the appropriateness test; null while the test is not ready.
  /// </summary>
  public interface IKycProfileManagementAppropriatenessPassValueSource : IValueSource<bool?>
  {
  }
}
