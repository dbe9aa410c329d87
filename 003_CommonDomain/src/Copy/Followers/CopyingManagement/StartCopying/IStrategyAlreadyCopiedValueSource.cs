using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying {
  /// <summary>
  /// Whether the strategy is already copied from the selected account; null while unknown.
  /// </summary>
  public interface IStrategyAlreadyCopiedValueSource : IValueSourcePerDependency<bool?> {
  }
}
