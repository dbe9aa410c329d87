/*
 * Formats doubles in invariant culture and converts an integer volume to Size through the decimal
 * overload.
 */
namespace Common.Domain.Extensions
{
    using Sizes;

    public static class NumericExtensions
    {
        public static string Format(this double value, int digits)
        {
            // A digits value of -1 means no fixed precision, so the default format is used.
            // Otherwise "F" + digits applies, e.g. 3.14159 with 2 gives "3.14".
            if (digits == -1)
                return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return value.ToString("F" + digits, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static Size FromVolumeToSize(this int volume, decimal lotSize)
        {
            return ((decimal)volume).FromVolumeToSize(lotSize);
        }
    }
}
