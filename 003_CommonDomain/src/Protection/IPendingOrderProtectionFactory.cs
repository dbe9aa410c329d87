/*
 * Creates stop-loss and take-profit protections for a pending IOrder, returned as
 * IPendingOrderProtection.
 */
using Common.Domain.Trading.Orders;

namespace Common.Domain.Protection
{
    public interface IPendingOrderProtectionFactory
    {
        IPendingOrderProtection CreateStopLossProtection(IOrder order);
        IPendingOrderProtection CreateTakeProfitProtection(IOrder order);
    }
}
