/*
 * Maps each order type to its localized display string and tells which order types count as stop
 * orders.
 */
using System;
using Common.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class OrderTypeExtensions
    {
        public static string ToLocalizedString(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Market: return MobileStrings.Market;
                case OrderType.Limit: return MobileStrings.Limit;
                case OrderType.Stop: return MobileStrings.Stop;
                case OrderType.StopLimit: return MobileStrings.StopLimit;
                case OrderType.MarketRange: return MobileStrings.MarketRange;
                case OrderType.StopLossTakeProfit: return MobileStrings.StopLossTakeProfit;
                case OrderType.StopOut: return MobileStrings.StopOut;
                case OrderType.MarketOnOpen: return MobileStrings.Orders_MarketOnOpen;
                // Any other value, including an integer cast to the enum, throws with the value
                // written into the message.
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderType) + ": " + orderType);
            }
        }

        /// <summary>
        /// Stop-loss/take-profit counts here alongside Stop and StopLimit; every other order type
        /// returns false.
        /// </summary>
        public static bool IsStopOrder(this OrderType orderType)
        {
            return (orderType == OrderType.Stop ||
                   orderType == OrderType.StopLossTakeProfit ||
                   orderType == OrderType.StopLimit);
        }
    }
}
