/*
 * A decimal IContext that adds a parameterless Reset operation.
 */
namespace Common.Domain.Context {
  public interface IStopLimitRangeContext : IContext<decimal> {
    void Reset();
  }
}
