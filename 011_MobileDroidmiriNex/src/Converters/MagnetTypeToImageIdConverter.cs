/*
 * Maps a drawing magnet type to a drawable resource id through the static Instance. Weak, Strong
 * and Disabled each have a case, and any other value throws ArgumentOutOfRangeException.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Drawings.Magnet;

namespace Mobile.Droid.miriNex.Converters;

public sealed class MagnetTypeToImageIdConverter : ValueConverter<MagnetType, int>
{
    public static readonly MagnetTypeToImageIdConverter Instance = new();

    protected override int TypedConvert(MagnetType value, object? parameter)
    {
        return value switch
        {
            MagnetType.Weak => Resource.Drawable.ic_warning_16,
            MagnetType.Strong => Resource.Drawable.ic_chart_info_clock,
            MagnetType.Disabled => Resource.Drawable.ic_chart_info_candle,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
