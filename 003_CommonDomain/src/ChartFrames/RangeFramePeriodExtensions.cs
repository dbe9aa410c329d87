/*
 * Converts a range period into a price distance by multiplying its value by the symbol's pip size,
 * so 10 with pip size 0.0001 gives 0.001.
 */
using Common.Domain.Symbols;

namespace Common.Domain.ChartFrames
{
    public static class RangeFramePeriodExtensions
    {
        public static decimal ToPriceHeight(this RangeFramePeriod rangeFramePeriod, ISymbol symbol)
        {
            var pipSize = symbol.DigitsInfo.PipSize;
            
            return (decimal)rangeFramePeriod.Value * pipSize;
        }
    }
}
