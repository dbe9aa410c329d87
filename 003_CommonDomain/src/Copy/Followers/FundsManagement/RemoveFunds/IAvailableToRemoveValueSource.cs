using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement.RemoveFunds {
  /// <summary>
  /// Amount that can be removed from a follower; null while it is unknown.
  /// </summary>
  public interface IAvailableToRemoveValueSource : IValueSourcePerDependency<decimal?> {
  }
}
