/*
 * Decides whether an order counts as pending: it must be Accepted, and its type must be Limit,
 * Stop, StopLimit or MarketOnOpen. Status defaults to Accepted, so passing only the type checks
 * the type alone.
 */
using Common.Domain.Trade;

namespace Common.Domain.Extensions
{
    public static class OrderExtensions
    {
        public static bool IsPending(this OrderType orderType, OrderStatus orderStatus = OrderStatus.Accepted)
        {
            return orderStatus == OrderStatus.Accepted && (orderType == OrderType.Limit ||
                                                           orderType == OrderType.Stop ||
                                                           orderType == OrderType.StopLimit ||
                                                           orderType == OrderType.MarketOnOpen);
        }
    }
}
