using System;
using Android.Views;
using Core.Binding.Converters;
using Common.Domain.Services.App;

namespace Mobile.Droid.miriNex.Converters;

/// <summary>
/// Maps each app kind to its launcher icon; an unlisted kind throws ArgumentOutOfRangeException.
/// </summary>
public sealed class AppKindToImageIdConverter : ValueConverter<AppKind, int>
{
    public static readonly AppKindToImageIdConverter Instance = new();

    /// <summary>
    /// wAutoTrade and AutoTrade are distinct kinds with distinct drawables; keep both arms when
    /// editing this switch.
    /// </summary>
    protected override int TypedConvert(AppKind value, object? parameter)
    {
        return value switch
        {
            AppKind.AutoChartist => Resource.Drawable.ic_app_auto_chartist,
            AppKind.AutoTrade => Resource.Drawable.ic_app_auto_trade,
            AppKind.Calendar => Resource.Drawable.ic_app_calendar,
            AppKind.CopyTraders => Resource.Drawable.ic_app_copy_trader,
            AppKind.FxVolatilityChart => Resource.Drawable.ic_app_fx_volatility_chart,
            AppKind.HeatMap => Resource.Drawable.ic_app_heatmap,
            AppKind.wAutoTrade => Resource.Drawable.ic_app_wautotrade,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
