/*
 * Renders a trend direction as an up or down triangle character, or as an empty string for no
 * trend.
 */
namespace Mobile.Droid.miriNex.Converters;

using System;
using Core.Binding.Converters;
using Common.Domain.Symbols.Trend;

public sealed class TrendDirectionToSymbolConverter : ValueConverter<TrendDirection, string>
{
    public static readonly TrendDirectionToSymbolConverter Instance = new();

    private TrendDirectionToSymbolConverter()
    {
    }

    protected override string TypedConvert(TrendDirection value, object? parameter)
    {
        return Convert(value);
    }

    /// <summary>
    /// This Convert is an instance method, so callers outside bindings go through Instance.
    /// </summary>
    public string Convert(TrendDirection value)
    {
        // NoTrend gives an empty string rather than null. Unlisted values throw.
        return value switch
        {
            TrendDirection.Up => "▲",
            TrendDirection.Down => "▼",
            TrendDirection.NoTrend => string.Empty,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
