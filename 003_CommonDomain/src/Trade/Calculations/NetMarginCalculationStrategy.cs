/*
 * Combines sell and buy margins as their absolute difference, so sell 300 and buy 200 give 100.
 */
using System;

namespace Common.Domain.Trade.Calculations
{
    public class NetMarginCalculationStrategy : IMarginPerSymbolCalculationStrategy
    {
        public decimal Calculate(decimal sellMargin, decimal buyMargin)
        {
            return Math.Abs(sellMargin - buyMargin);
        }
    }
}
