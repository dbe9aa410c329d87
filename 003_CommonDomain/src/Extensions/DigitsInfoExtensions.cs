/*
 * Rounds a double price with DigitsInfo's decimal rounding, converting to decimal and back to a
 * nullable double.
 */
using static Core.Framework.Extension.Extensions.CastExtensions;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class DigitsInfoExtensions
    {
        public static double? RoundPrice(this DigitsInfo digitsInfo, double price)
        {
            return digitsInfo.RoundPrice(price.ToDecimal()).ToDouble();
        }
    }
}
