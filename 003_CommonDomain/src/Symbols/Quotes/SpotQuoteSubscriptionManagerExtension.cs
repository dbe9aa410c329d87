/*
 * Wraps one symbol in an array and forwards it to SubscribeToSymbols, so a single symbol follows
 * the same counting and promise path as a batch.
 */
using Common.Domain.Symbols.MarketDepth;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.Quotes
{
    public static class SpotQuoteSubscriptionManagerExtension
    {
        public static ISubscription SubscribeToSymbol(this ISpotQuoteSubscriptionManager manager, ISymbol symbol)
        {
            return manager.SubscribeToSymbols(symbol.AsArray());
        }
    }
}
