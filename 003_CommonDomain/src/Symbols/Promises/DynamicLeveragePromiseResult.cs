/*
 * Promise result that carries a dynamic leverage object, a fixed leverage number or an error; the
 * first two constructors mark success and the error constructor marks failure.
 */
using Common.Domain.Connection;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.Promises
{
  public class DynamicLeveragePromiseResult : PromiseResult
  {
    public DynamicLeveragePromiseResult([NotNull] IDynamicLeverage dynamicLeverage)
      : base(true)
    {
      DynamicLeverage = dynamicLeverage;
    }

    public DynamicLeveragePromiseResult(decimal leverage)
      : base(true)
    {
      Leverage = leverage;
    }

    public DynamicLeveragePromiseResult([NotNull] Error error)
      : base(false)
    {
      Error = error;
    }

    [CanBeNull]
    public IDynamicLeverage DynamicLeverage { get; }
    public decimal Leverage { get; }
    /// <summary>
    /// True only for the dynamic-leverage constructor; the fixed-leverage and error cases leave it
    /// false.
    /// </summary>
    public bool IsDynamicLeverageSupported => DynamicLeverage != null;
    [CanBeNull]
    public Error Error { get; }
  }
}
