/*
 * Converts market-range slippage between pips and points by scaling with ten to the power of the
 * symbol's point digits.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class OrderSlippageExtensions
    {
        public static decimal ToMarketRangePoints(this decimal pips, DigitsInfo digitsInfo)
        {
            return pips * (decimal)Math.Pow(10, digitsInfo.PointDigits);
        }

        public static decimal ToMarketRangePips(this int points, DigitsInfo digitsInfo)
        {
            var pipsNumber = digitsInfo.PointDigits;
            // Dividing also rounds to PointDigits decimals, e.g. with PointDigits 1, 15 points
            // become 1.5 pips.
            return Math.Round(points / (decimal)Math.Pow(10, pipsNumber), pipsNumber);
        }
    }
}
