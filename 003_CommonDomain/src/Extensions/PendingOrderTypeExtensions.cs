/*
 * Converts between the pending-order enum and the general order-type enum, tests whether an order
 * type is pending, and gives localized titles for pending types. The two converters are inverses
 * over Limit, Stop, StopLimit and MarketOnOpen, and any other value throws
 * ArgumentOutOfRangeException.
 */
using System;
using Common.Domain.Trade;
using Mobile.LocalizedStrings;

namespace Common.Domain.Extensions
{
    public static class PendingOrderTypeExtensions
    {
        public static OrderType ToOrderType(this PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return OrderType.Limit;
                case PendingOrderType.Stop:
                    return OrderType.Stop;
                case PendingOrderType.StopLimit:
                    return OrderType.StopLimit;
                case PendingOrderType.MarketOnOpen:
                    return OrderType.MarketOnOpen;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pendingOrderType));
            }
        }

        public static PendingOrderType ToPendingOrderType(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                    return PendingOrderType.Limit;
                case OrderType.Stop:
                    return PendingOrderType.Stop;
                case OrderType.StopLimit:
                    return PendingOrderType.StopLimit;
                case OrderType.MarketOnOpen:
                    return PendingOrderType.MarketOnOpen;
                default:
                    throw new ArgumentOutOfRangeException(nameof(orderType));
            }
        }

        /// <summary>
        /// This is a smaller set than the converters accept. MarketOnOpen converts through
        /// ToPendingOrderType yet returns false here; only Limit, Stop and StopLimit count as
        /// pending.
        /// </summary>
        public static bool IsOrderTypePending(this OrderType orderType)
        {
            switch (orderType)
            {
                case OrderType.Limit:
                case OrderType.Stop:
                case OrderType.StopLimit:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Titles exist only for Limit, Stop and StopLimit, so MarketOnOpen throws here even though
        /// it is a member of PendingOrderType.
        /// </summary>
        public static string ToTitle(this PendingOrderType pendingOrderType)
        {
            switch (pendingOrderType)
            {
                case PendingOrderType.Limit:
                    return MobileStrings.Limit;
                case PendingOrderType.Stop:
                    return MobileStrings.Stop;
                case PendingOrderType.StopLimit:
                    return MobileStrings.StopLimit;
                default:
                    throw new ArgumentOutOfRangeException(nameof(pendingOrderType));
            }
        }
    }
}
