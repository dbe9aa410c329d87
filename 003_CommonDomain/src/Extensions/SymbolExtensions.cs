/*
 * Returns the symbol's current bid or ask quote for a given spot price side, as a nullable quote.
 */
using System;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;

namespace Common.Domain.Extensions
{
    public static class SymbolExtensions
    {
        public static Quote? GetSpotQuote(this ISymbol symbol, SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid: return symbol.Bid;
                case SpotPriceType.Ask: return symbol.Ask;
                // Values other than Bid and Ask throw instead of returning null.
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }
    }
}
