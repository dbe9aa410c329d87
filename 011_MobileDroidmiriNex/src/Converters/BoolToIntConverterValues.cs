/*
 * Immutable record with value equality that pairs the int used for true with the int used for
 * false.
 */
namespace Mobile.Droid.miriNex.Converters;

public sealed record BoolToIntConverterValues(int TrueValue, int FalseValue);
