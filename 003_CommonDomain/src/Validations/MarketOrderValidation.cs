/*
 * Checks stop-loss and take-profit prices against the current quote. For a buy, SL must be above
 * zero and at or below the bid, and TP at or above the bid. A sell mirrors this against the ask. A
 * null level counts as not set and passes. Example, bid 1.2000: SL 1.1950 passes, TP 1.1990 fails.
 */
namespace Common.Domain.Validations
{
    public static class MarketOrderValidation
    {
        public static bool IsStopLossTakeProfitValidForBuyPosition(double bid,
            double? stopLoss,
            double? takeProfit)
        {
            bool isStopLossValid = !stopLoss.HasValue || (stopLoss.Value > 0 && stopLoss.Value <= bid);
            bool isTakeProfitValid = !takeProfit.HasValue || takeProfit.Value >= bid;

            return isStopLossValid && isTakeProfitValid;
        }

        public static bool IsStopLossTakeProfitValidForSellPosition(double ask,
            double? stopLoss,
            double? takeProfit)
        {
            bool isStopLossValid = !stopLoss.HasValue || stopLoss.Value >= ask;
            bool isTakeProfitValid = !takeProfit.HasValue || (takeProfit.Value > 0 && takeProfit.Value <= ask);

            return isStopLossValid && isTakeProfitValid;
        }
    }
}
