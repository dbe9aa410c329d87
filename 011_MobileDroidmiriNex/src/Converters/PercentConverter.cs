using System;
using Core.Binding.Converters;

namespace Mobile.Droid.miriNex.Converters;

/// <summary>
/// A fraction (0.618) shown as a percent (61.8) in a numeric control, and back.
/// </summary>
public sealed class PercentConverter : ValueConverter<double, decimal>
{
    public static readonly PercentConverter Instance = new();

    private PercentConverter()
    {
    }

    protected override decimal TypedConvert(double value, object? parameter) => (decimal)value * 100m;

    protected override double TypedConvertBack(decimal value, object? parameter) => (double)(value / 100m);
}
