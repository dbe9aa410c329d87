/*
 * Gives a Renko brick height in price units as the period value times the symbol's pip size, so 5
 * with pip size 0.01 gives 0.05.
 */
using Common.Domain.Symbols;

namespace Common.Domain.ChartFrames
{
    public static class RenkoFramePeriodExtensions
    {
        public static decimal ToPriceHeight(this RenkoFramePeriod renkoFramePeriod, ISymbol symbol)
        {
            var pipSize = symbol.DigitsInfo.PipSize;
            return (decimal)renkoFramePeriod.Value * pipSize;
        }
    }
}
