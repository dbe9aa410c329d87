/*
 * Maps a chart alert message's icon kind to the Android drawable resource id shown beside it. The
 * private constructor leaves the static Instance as the only object.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;

namespace Mobile.Droid.miriNex.Converters;

public sealed class AlertMessageIconToImageIdConverter : ValueConverter<ChartAlertMessageIcon, int>
{
    public static readonly AlertMessageIconToImageIdConverter Instance = new();

    private AlertMessageIconToImageIdConverter()
    {
    }

    protected override int TypedConvert(ChartAlertMessageIcon value, object? parameter)
    {
        // Warning, NewBarCloseTime and PreviousBarCandlestick each have their own drawable. Any
        // other enum value throws ArgumentOutOfRangeException rather than showing no icon.
        return value switch
        {
            ChartAlertMessageIcon.Warning => Resource.Drawable.ic_warning_16,
            ChartAlertMessageIcon.NewBarCloseTime => Resource.Drawable.ic_chart_info_clock,
            ChartAlertMessageIcon.PreviousBarCandlestick => Resource.Drawable.ic_chart_info_candle,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
