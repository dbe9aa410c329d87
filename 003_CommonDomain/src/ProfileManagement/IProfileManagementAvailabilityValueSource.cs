using Common.Domain.ValueSources;

namespace Common.Domain.ProfileManagement
{
  /// <summary>
  /// Whether profile management is enabled; null while the settings are not ready.
  /// </summary>
  public interface IProfileManagementAvailabilityValueSource : IValueSource<bool?>
  {
  }
}
