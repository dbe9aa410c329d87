/*
 * Decimal helpers that truncate to a number of decimals, take absolute values, and format amounts
 * with a thousand-power suffix.
 */
using System;

namespace Core.Framework.Extension.Extensions
{
    public static class DecimalExtensions
    {
        /// <summary>
        /// Truncates toward zero: 12.3456 with precision 2 gives 12 + 34/100 = 12.34, and -1.239
        /// gives -1.23.
        /// </summary>
        public static decimal TruncateWithPrecision(this decimal value, int precision)
        {
            var integralPart = Math.Truncate(value);

            if (precision == 0) return integralPart;

            var multiplier = (decimal)Math.Pow(10, precision);

            // Reached only for negative precision: -2 makes the multiplier 0.01, so 1234 becomes
            // 12.34, then 12, then 1200.
            if (precision <= 0) return Math.Truncate(integralPart * multiplier) / multiplier;

            var decimalPart = value - integralPart;
            var truncatedDecimalPart = Math.Truncate(decimalPart * multiplier) / multiplier;

            return integralPart + truncatedDecimalPart;
        }

        public static decimal TruncateWithPrecisionEndsZeros(this decimal value, int precision)
        {
            var truncatedValue = TruncateWithPrecision(value, precision);

            if (precision < 0) return truncatedValue;

            var truncatedValueString = "N" + precision;

            // Formatting with "N" + precision and parsing back makes the decimal carry that many
            // decimals, so 1.5 with precision 3 becomes 1.500; both steps use the current culture.
            return decimal.Parse(truncatedValue.ToString(truncatedValueString));
        }

        public static decimal? ToAbsDecimal(this decimal? value) => value == null ? null : Math.Abs(value.Value);

        public static decimal ToAbsDecimal(this decimal value) => Math.Abs(value);

        public static string ToAmountWithPowerPrefixString(this decimal value, int decimalCount)
        {
            if (decimalCount < 0) throw new ArgumentException($"{nameof(decimalCount)} argument must be greater the zero or equals");

            // Builds "0." followed by decimalCount zeros, e.g. "0.00" for 2.
            var mask = "0.".PadRight(decimalCount + "0.".Length, '0');
            var absValue = (long)Math.Abs(Math.Round(value));

            if (absValue == 0) return Math.Round(value, decimalCount).ToString(mask);

            // Counts digits minus one and groups them by three: 1234 has 4 digits, so index 1 and
            // multiplier 1000, giving "1.23k" with two decimals.
            var prefixIndex = (int)Math.Floor(Math.Log10(absValue) + 1) - 1;
            prefixIndex /= 3;
            var multiplier = prefixIndex > 0
                ? (decimal)Math.Pow(10, 3 * prefixIndex)
                : 1m;

            // A scaled value of 500 or more moves up one prefix: 600000 would be 600k but becomes
            // 0.60m.
            if ((decimal)absValue / multiplier >= 500)
            {
                prefixIndex++;
                multiplier = prefixIndex > 0
                    ? (decimal)Math.Pow(10, 3 * prefixIndex)
                    : 1m;
            }

            // Only five prefixes exist, so a rounded absolute value from 500 trillion up gives
            // index 5 and throws IndexOutOfRangeException.
            var prefix = _powerPrefixes[prefixIndex];

            return Math.Round(value / multiplier, decimalCount).ToString(mask) + prefix;
        }

        private static readonly string[] _powerPrefixes = { "", "k", "m", "b", "t" };
    }
}
