/*
 * Event payload pairing an order with the kind of update it went through, both fixed when created.
 */
namespace Common.Domain.Trading.Orders
{
    public class OrderUpdatedEventArgs
    {
        public OrderUpdatedEventArgs(IOrder order, OrderUpdateType orderUpdateType)
        {
            Order = order;
            OrderUpdateType = orderUpdateType;
        }

        public IOrder Order { get; }
        public OrderUpdateType OrderUpdateType { get; }
    }
}
