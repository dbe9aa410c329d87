using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
  /// <summary>
  /// Whether copying is enabled for the selected account's parent account; null while unknown.
  /// </summary>
  public interface ISelectedAccountCopyingEnabledValueSource : IValueSourcePerDependency<bool?> {
  }
}
