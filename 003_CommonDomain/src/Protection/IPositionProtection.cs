/*
 * An IProtection that is also tied to the IPosition it belongs to.
 */
using Common.Domain.Symbols;
using Common.Domain.Trading.Positions;
using Common.Domain.Traders;

namespace Common.Domain.Protection
{
    public interface IPositionProtection : IProtection
    {
        IPosition Position { get; }
    }
}
