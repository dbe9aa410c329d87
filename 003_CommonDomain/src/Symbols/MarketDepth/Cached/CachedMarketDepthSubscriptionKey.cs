/*
 * Immutable key that bundles a symbol, a context id and a spot-quotes subscription for a cached
 * market depth subscription; its logger text names only the symbol, not the context id or
 * subscription.
 */
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
  public class CachedMarketDepthSubscriptionKey : ISubscriptionKey
  {
    public CachedMarketDepthSubscriptionKey(ISymbol symbolModel, int contextId, ISubscription spotQuotesSubscription)
    {
      SymbolModel = symbolModel;
      ContextId = contextId;
      SpotQuotesSubscription = spotQuotesSubscription;
    }

    public ISymbol SymbolModel { get; }
    public int ContextId { get; }
    public ISubscription SpotQuotesSubscription { get; }

    public string GetStringRepresentationForLogger()
    {
      return $"Cached Market Depth for symbol: {SymbolModel}";
    }
  }
}
