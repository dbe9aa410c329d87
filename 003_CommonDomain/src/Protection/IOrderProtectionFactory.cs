/*
 * Builds stop-loss and take-profit values for an IOrder, each with and without an explicit
 * nullable level; both take-profit methods return a nullable TakeProfitProtection.
 */
using Common.Domain.Trading.Orders;

namespace Common.Domain.Protection
{
    public interface IOrderProtectionFactory
    {
        IStopLoss CreateStopLoss(decimal? stopLoss, IOrder order);
        IStopLoss CreateStopLoss(IOrder order);
        TakeProfitProtection? CreateTakeProfit(decimal? takeProfit, IOrder order);
        TakeProfitProtection? CreateTakeProfit(IOrder order);
    }
}
