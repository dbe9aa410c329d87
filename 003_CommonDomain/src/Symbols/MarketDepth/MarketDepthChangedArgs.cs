/*
 * Immutable event payload naming the symbol id, the prices that changed and the kind of change;
 * the prices set is annotated as never null.
 */
using JetBrains.Annotations;

namespace Common.Domain.Symbols.MarketDepth
{
  public class MarketDepthChangedArgs
  {
    public MarketDepthChangedArgs(long symbolId, [NotNull] IPricesSet changedPrices, MarketDepthChangeType changeType)
    {
      SymbolId = symbolId;
      ChangedPrices = changedPrices;
      ChangeType = changeType;
    }

    public long SymbolId { get; }

    public IPricesSet ChangedPrices { get; }

    public MarketDepthChangeType ChangeType { get; }
  }
}
