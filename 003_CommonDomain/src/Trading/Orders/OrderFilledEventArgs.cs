/*
 * Event payload for a filled order, with a flag that tells a partial fill from a complete one.
 */
namespace Common.Domain.Trading.Orders
{
    public class OrderFilledEventArgs
    {
        public OrderFilledEventArgs(IOrder order, bool isPartial)
        {
            Order = order;
            IsPartial = isPartial;
        }

        public IOrder Order { get; }

        public bool IsPartial { get; }
    }
}
