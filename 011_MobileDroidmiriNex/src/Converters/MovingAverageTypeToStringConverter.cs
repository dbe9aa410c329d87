/*
 * Converts a moving average type to its enum member name and back, so the text round-trips to the
 * same value.
 */
using System;
using Core.Binding.Converters;
using Mobile.Indicators.Internals;

namespace Mobile.Droid.miriNex.Converters;

public sealed class MovingAverageTypeToStringConverter : ValueConverter<MovingAverageType, string>
{
    public static readonly MovingAverageTypeToStringConverter Instance = new();

    private MovingAverageTypeToStringConverter()
    {
    }

    protected override string TypedConvert(MovingAverageType value, object? parameter) => value.ToString();

    /// <summary>
    /// Enum.Parse is case-sensitive here and throws ArgumentException for text that names no
    /// member.
    /// </summary>
    protected override MovingAverageType TypedConvertBack(string value, object? parameter) => Enum.Parse<MovingAverageType>(value);
}
