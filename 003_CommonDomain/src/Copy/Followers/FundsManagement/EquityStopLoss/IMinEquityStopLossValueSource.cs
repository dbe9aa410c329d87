using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss {
  /// <summary>
  /// Lowest equity stop loss allowed; null while it is unknown.
  /// </summary>
  public interface IMinEquityStopLossValueSource : IValueSourcePerDependency<decimal?> {
  }
}
