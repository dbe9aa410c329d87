/*
 * Event payload pairing a cancelled order with the reason for its cancellation; both values are
 * fixed at construction.
 */
namespace Common.Domain.Trading.Orders
{
    public class OrderCancelledEventArgs
    {
        public OrderCancelledEventArgs(IOrder order, PendingOrderCancellationReason pendingOrderCancellationReason)
        {
            Order = order;
            PendingOrderCancellationReason = pendingOrderCancellationReason;
        }

        public IOrder Order { get; }

        public PendingOrderCancellationReason PendingOrderCancellationReason { get; }
    }
}
