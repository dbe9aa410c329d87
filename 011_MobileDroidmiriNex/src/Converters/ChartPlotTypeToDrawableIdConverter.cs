/*
 * Maps a chart plot type to the drawable id of its icon. The converter parameter is ignored, and
 * the lookup sits in a static helper.
 */
using Core.Binding.Converters;
using Common.Domain.Chart;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ChartPlotTypeToDrawableIdConverter : ValueConverter<ChartPlotType, int>
{
    public static readonly ChartPlotTypeToDrawableIdConverter Instance = new();

    private ChartPlotTypeToDrawableIdConverter()
    {
    }

    protected override int TypedConvert(ChartPlotType value, object? _) =>
        Convert(value);

    private static int Convert(ChartPlotType value)
    {
        // Area uses the bar-closed-price drawable. Any unlisted plot type falls back to the
        // candlestick icon instead of throwing, so this converter never fails on a new enum value.
        return value switch
        {
            ChartPlotType.Bars => Resource.Drawable.ic_chartplottype_bar,
            ChartPlotType.CandleSticks => Resource.Drawable.ic_chartplottype_candlestick,
            ChartPlotType.Line => Resource.Drawable.ic_chartplottype_line,
            ChartPlotType.Dots => Resource.Drawable.ic_chartplottype_dot,
            ChartPlotType.Area => Resource.Drawable.ic_chartplottype_barclosedprice,
            _ => Resource.Drawable.ic_chartplottype_candlestick
        };
    }
}
