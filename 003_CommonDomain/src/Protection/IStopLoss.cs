/*
 * Stop-loss settings: whether it is trailing, whether it is guaranteed, and which
 * OrderTriggerMethod it uses.
 */
using Common.Domain.Trading.Protection;

namespace Common.Domain.Protection
{
    public interface IStopLoss
    {
        bool IsTrailing { get; }
        bool IsGuaranteed { get; }
        OrderTriggerMethod TriggerMethod { get; }
    }
}
