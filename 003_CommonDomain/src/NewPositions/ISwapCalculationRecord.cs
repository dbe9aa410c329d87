/*
 * A swap record at a point in time, holding the charged and current swap amounts and the deposit
 * currency.
 */
using System;

namespace Common.Domain.NewPositions
{
    public interface ISwapCalculationRecord
    {
        decimal ChargedSwap { get; }
        decimal CurrentSwap { get; }
        DateTime DateTime { get; }
        string DepositCurrency { get; }
    }
}
