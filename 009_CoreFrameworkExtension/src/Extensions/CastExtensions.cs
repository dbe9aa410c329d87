/*
 * Conversion helpers between object, float, double, decimal and int; the ToInt overloads run
 * checked and throw on out-of-range values, while TruncateToInt and the other narrowing casts do
 * not check.
 */
namespace Core.Framework.Extension.Extensions
{
    public static class CastExtensions
    {
        /// <summary>
        /// A plain cast: a wrong type throws InvalidCastException, and null cast to a non-nullable
        /// value type throws NullReferenceException.
        /// </summary>
        public static T CastTo<T>(this object @object)
        {
            return (T)@object;
        }

        /// <summary>
        /// The fraction is dropped toward zero (2.9f gives 2); NaN or values outside int range
        /// throw OverflowException.
        /// </summary>
        public static int ToInt(this float @float) => checked((int)@float);

        public static int ToInt(this double value) => checked((int)value);

        /// <summary>
        /// Truncates toward zero, unchecked.
        /// </summary>
        public static int TruncateToInt(this double value) => (int)value;

        public static double ToDouble(this int value) => value;

        public static double ToDouble(this float value) => value;

        public static double ToDouble(this decimal value) => (double)value;

        /// <summary>
        /// Throws OverflowException for NaN, infinities or magnitudes beyond decimal's range.
        /// </summary>
        public static decimal ToDecimal(this double value) => (decimal)value;

        public static float ToFloat(this double value) => (float)value;

        public static float ToFloat(this float value) => value;
    }
}
