/*
 * Decimal helpers that convert between volume and lot-based quantity, and that round or cut values
 * to a given count of decimal places by scaling by a power of ten.
 */
using System;
using System.Globalization;
using System.Linq;
using static Core.Framework.Extension.Extensions.CastExtensions;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class DecimalExtensions
    {
        public static decimal ToQuantity(this decimal volume, ISymbol symbol)
        {
            // Divides by LotSize, so a zero lot size throws DivideByZeroException. Example: volume
            // 200000 with LotSize 100000 gives quantity 2.
            return volume / symbol.LotSize;
        }

        public static decimal ToVolume(this decimal quantity, ISymbol symbol)
        {
            return quantity.ToVolume(symbol.LotSize);
        }

        private static decimal ToVolume(this decimal quantity, decimal lotSize)
        {
            return quantity * lotSize;
        }

        public static Size FromVolumeToSize(this decimal volume, decimal lotSize)
        {
            return Size.FromVolume(volume, lotSize);
        }

        public static int RateToPercent(this decimal valueInRate)
        {
            // The cast truncates toward zero: 0.257 becomes 25 and -0.257 becomes -25.
            return (int)(valueInRate * 100m);
        }

        public static bool HasFractionalPart(this decimal value)
        {
            return value != Math.Truncate(value);
        }

        public static decimal CutFractionalPart(this decimal value, int fractionalPartLength)
        {
            var factor = Math.Pow(10, fractionalPartLength).ToInt();
            // Example: 1.2399 with length 2 uses factor 100, giving 123.99, truncated to 123, then
            // divided back to 1.23.
            return Math.Truncate(value * factor) / factor;
        }

        public static decimal CutFractionalPartIfLengthHasValue(this decimal value, int? fractionalPartLength)
        {
            return fractionalPartLength.HasValue
                ? value.CutFractionalPart(fractionalPartLength.Value)
                : value;
        }

        public static int GetFractionalPartLength(this decimal value)
        {
            // Counts the characters after the invariant decimal point. Decimal strings keep
            // trailing zeros, so 1.50m gives 2, and a whole number gives 0.
            return value.ToString(CultureInfo.InvariantCulture).SkipWhile(c => c.ToString() != CultureInfo.InvariantCulture.NumberFormat.NumberDecimalSeparator).Skip(1).Count();
        }

        public static decimal Ceiling(this decimal value, int decimals)
        {
            var equation = Math.Pow(10, decimals).ToDecimal();
            return Math.Ceiling(value * equation) / equation;
        }

        public static decimal Floor(this decimal value, int decimals)
        {
            var equation = Math.Pow(10, decimals).ToDecimal();
            return Math.Floor(value * equation) / equation;
        }

        public static decimal RoundToBiggest(this decimal value, int decimals)
        {
            // Rounds away from zero. With 2 decimals, 1.231 becomes 1.24 and -1.231 becomes -1.24.
            // Zero stays 0.
            if (value <= 0)
            {
                return Floor(value, decimals);
            }

            return Ceiling(value, decimals);
        }

        public static decimal Truncate(this decimal value, int decimals)
        {
            var equation = Math.Pow(10, decimals).ToDecimal();
            // Drops digits toward zero, unlike Floor on negatives: -1.239 at 2 decimals gives
            // -1.23, while Floor gives -1.24.
            return Math.Truncate(value * equation) / equation;
        }
    }
}
