using Common.Domain.Copy.PlantStatuses;
using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  /// <summary>
  /// Plant status of the selected account; null while unknown.
  /// </summary>
  public interface ISelectedAccountPlantStatusValueSource : IValueSourcePerDependency<PlantStatus?> {
  }
}
