/*
 * Converts between price differences and pips by dividing by the pip size or multiplying with it,
 * and signs pip distances by trade side or pending order type. The bool overload of
 * CalculateProfitInPips does the core work, and both the TradeSide overload and
 * TryCalculateDistanceInPips go through it. CalculatePipsFromPrice is the only method that guards
 * against a zero pip size.
 */
using System;
using Common.Domain.Trade;
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Trade.Calculations
{
    [Export(typeof(IPipsCalculationService))]
    public class PipsCalculationServiceImplementation : IPipsCalculationService
    {
        public decimal CalculateProfitInPips(TradeSide tradeSide, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // Any side other than Buy is treated as a sell.
            return CalculateProfitInPips(tradeSide == TradeSide.Buy, basePrice, targetPrice, pipSize);
        }

        public decimal CalculatePipsFromPrice(decimal price, decimal pipSize)
        {
            // A zero pip size returns 0 instead of reaching the division.
            if (pipSize == 0m)
            {
                return 0m;
            }

            return price / pipSize;
        }

        public decimal CalculatePriceFromPips(decimal pips, decimal pipSize)
        {
            return pips * pipSize;
        }

        public decimal CalculateAbsoluteDistanceInPips(decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // The signed distance is made non-negative, so direction and trade side play no part.
            return Math.Abs(CalculateDistanceInPipsForProtection(basePrice, targetPrice, pipSize));
        }

        public decimal CalculateProfitInPips(bool isBuy, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // A buy profits when the target is above the base and a sell when it is below; base
            // 1.1000, target 1.1050 and pip 0.0001 give 50 for a buy and -50 for a sell.
            return (isBuy ? targetPrice - basePrice : basePrice - targetPrice) / pipSize;
        }

        public decimal CalculateDistanceInPipsForProtection(decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // The distance is signed without regard to side: it is positive when the target is
            // above the base.
            return (targetPrice - basePrice) / pipSize;
        }

        public decimal CalculateProfitInPips(TradeSide tradeSide, PendingOrderType pendingOrderType, decimal basePrice, decimal targetPrice, decimal pipSize)
        {
            // Buy limit and sell stop, including stop-limit, are positive when the target is below
            // the base; a buy limit with base 1.1000, target 1.0980 and pip 0.0001 gives 20.
            if (IsBuyLimit(tradeSide, pendingOrderType) || IsSellStop(tradeSide, pendingOrderType))
            {
                return (basePrice - targetPrice) / pipSize;
            }

            if (IsBuyStop(tradeSide, pendingOrderType) || IsSellLimit(tradeSide, pendingOrderType))
            {
                return (targetPrice - basePrice) / pipSize;
            }

            // Any side and order-type pair not matched above, such as an unknown PendingOrderType,
            // ends here.
            throw new ArgumentException($@"Failed to calculate current distance for TradeSide: '{tradeSide}' and PendingOrderType: '{pendingOrderType}'");
        }

        public bool TryCalculateDistanceInPips(bool isBuy, decimal basePrice, decimal targetPrice,
            decimal pipSize, out decimal result)
        {
            try
            {
                // Only an OverflowException becomes false with a result of 0; any other exception
                // from the division still propagates.
                result = CalculateProfitInPips(isBuy, basePrice, targetPrice, pipSize);
            }
            catch (OverflowException)
            {
                result = default(decimal);
                return false;
            }

            return true;
        }

        private static bool IsSellLimit(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Sell && orderType == PendingOrderType.Limit;
        }

        private static bool IsBuyStop(TradeSide tradeSide, PendingOrderType orderType)
        {
            // These helpers group stop-limit orders with stop orders.
            return tradeSide == TradeSide.Buy && (orderType == PendingOrderType.Stop || orderType == PendingOrderType.StopLimit);
        }

        private static bool IsSellStop(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Sell && (orderType == PendingOrderType.Stop || orderType == PendingOrderType.StopLimit);
        }

        private static bool IsBuyLimit(TradeSide tradeSide, PendingOrderType orderType)
        {
            return tradeSide == TradeSide.Buy && orderType == PendingOrderType.Limit;
        }
    }
}
