/*
 * Combines a symbol's sell and buy margins by taking the larger one, so 300 and 200 give 300.
 */
using System;

namespace Common.Domain.Trade.Calculations
{
    public class MaxMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return Math.Max(sellMargin, buyMargin);
        }
    }
}
