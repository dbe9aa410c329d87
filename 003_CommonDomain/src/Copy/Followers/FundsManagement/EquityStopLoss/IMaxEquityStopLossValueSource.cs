using Common.Domain.ValueSources;

namespace Common.Domain.Copy.Followers.FundsManagement.EquityStopLoss {
  /// <summary>
  /// Highest equity stop loss allowed; null while it is unknown.
  /// </summary>
  public interface IMaxEquityStopLossValueSource : IValueSourcePerDependency<decimal?> {
  }
}
