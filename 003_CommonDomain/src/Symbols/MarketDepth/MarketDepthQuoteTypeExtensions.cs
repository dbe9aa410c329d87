/*
 * Maps a market depth side to a quote type: Ask maps to Ask, and every other value falls back to
 * Bid.
 */
using Common.Domain.Symbols.Quotes;
using JetBrains.Annotations;

namespace Common.Domain.Symbols.MarketDepth
{
  public static class MarketDepthQuoteTypeExtensions
  {
    public static QuoteType ToQuoteType(this MarketDepthQuoteType marketDepthQuoteType)
    {
      return marketDepthQuoteType == MarketDepthQuoteType.Ask ? QuoteType.Ask : QuoteType.Bid;
    }
  }
}
