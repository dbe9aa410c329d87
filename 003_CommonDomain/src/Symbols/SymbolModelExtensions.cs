/*
 * Chooses which quote of a symbol, Ask or Bid, a trade on a given side is measured against for
 * stop-loss, take-profit and market entry.
 */
using Common.Domain.Symbols.Quotes;
using Common.Domain.Traders;

namespace Common.Domain.Symbols
{
    public static class SymbolModelExtensions
    {
        /// <summary>
        /// Any side other than Sell, Buy included, gets Bid here and Ask in the take-profit method
        /// below.
        /// </summary>
        public static Quote? GetStopLossBasePrice(this ISymbol symbolModel, TradeSide tradeSide) =>
            tradeSide == TradeSide.Sell ? symbolModel.Ask : symbolModel.Bid;

        public static Quote? GetTakeProfitBasePrice(this ISymbol symbolModel, TradeSide tradeSide) =>
            tradeSide == TradeSide.Sell ? symbolModel.Bid : symbolModel.Ask;

        /// <summary>
        /// Unlike the two methods above, a null or unlisted side yields null, and so does a missing
        /// quote.
        /// </summary>
        public static decimal? GetMarketOrderEntryPrice(this ISymbol symbolModel, TradeSide? tradeSide) =>
            tradeSide switch
            {
                TradeSide.Buy => symbolModel.Ask?.Value,
                TradeSide.Sell => symbolModel.Bid?.Value,
                _ => null
            };
    }
}
