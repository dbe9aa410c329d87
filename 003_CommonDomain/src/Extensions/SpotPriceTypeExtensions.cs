/*
 * Maps a spot price side, Bid or Ask, to the matching quote type.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class SpotPriceTypeExtensions
    {
        public static QuoteType ToQuoteType(this SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return QuoteType.Bid;
                case SpotPriceType.Ask:
                    return QuoteType.Ask;
                // Any other value throws ArgumentOutOfRangeException carrying the value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }
    }
}
