using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.Roi {
  /// <summary>
  /// A follower's all-time ROI; null while it is unknown.
  /// </summary>
  public interface IFollowerAllTimeRoiValueSource : IValueSourcePerDependency<decimal?> {
  }
}
