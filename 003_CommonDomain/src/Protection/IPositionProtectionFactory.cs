/*
 * Creates stop-loss and take-profit IPositionProtection objects for a given IPosition.
 */
using Common.Domain.Trading.Positions;

namespace Common.Domain.Protection
{
    public interface IPositionProtectionFactory
    {
        IPositionProtection CreateStopLossProtection(IPosition position);
        IPositionProtection CreateTakeProfitProtection(IPosition position);
    }
}
