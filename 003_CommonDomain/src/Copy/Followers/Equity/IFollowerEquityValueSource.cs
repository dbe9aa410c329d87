using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.Equity {
  /// <summary>
  /// A follower's equity; null while it is unknown.
  /// </summary>
  public interface IFollowerEquityValueSource : IValueSourcePerDependency<decimal?> {
  }
}
