/*
 * Maps each chart menu or chart settings option to the drawable resource id of its icon, through
 * the static Instance. The first group of cases uses chart menu icons, with Indicators and
 * IndicatorsAndDrawings sharing the same indicator drawable. The second group uses chart option
 * icons.
 */
using System;
using Android.Views;
using Core.Binding.Converters;
using Mobile.ViewModels.Chart;

namespace Mobile.Droid.miriNex.Converters;

public sealed class ChartOptionToImageIdConverter : ValueConverter<ChartOption, int>
{
    /// <summary>
    /// The implicit public constructor allows instances besides Instance. These behave identically
    /// because the class holds no state.
    /// </summary>
    public static readonly ChartOptionToImageIdConverter Instance = new();

    protected override int TypedConvert(ChartOption value, object? parameter)
    {
        // An option missing from the switch throws ArgumentOutOfRangeException. A new ChartOption
        // member therefore needs a case here before its tile or menu entry can show an icon.
        return value switch
        {
            ChartOption.ForexVolatility => Resource.Drawable.ic_chart_menu_app_fx_volatility_chart,
            ChartOption.AutoTrading => Resource.Drawable.ic_chart_menu_app_auto_trade,
            ChartOption.DepthOfMarket => Resource.Drawable.ic_chart_menu_depth_of_market,
            ChartOption.QuickTrade => Resource.Drawable.ic_chart_menu_quick_trade,
            ChartOption.Education => Resource.Drawable.ic_chart_menu_education,
            ChartOption.Indicators => Resource.Drawable.ic_chart_menu_indicator,
            ChartOption.DataPanel => Resource.Drawable.ic_chart_menu_data_panel,
            ChartOption.Alerts => Resource.Drawable.ic_chart_menu_alert,
            ChartOption.Drawings => Resource.Drawable.ic_chart_menu_drawings,
            ChartOption.IndicatorsAndDrawings => Resource.Drawable.ic_chart_menu_indicator,
            ChartOption.Deals => Resource.Drawable.ic_chart_menu_deals,
            ChartOption.Target => Resource.Drawable.ic_chart_menu_target,
            // The options sheet's tiles (ChartOptionsSheetItemView) show the chart option icons that R holds.
            ChartOption.BidAndAskAsLines => Resource.Drawable.ic_chart_option_ask_price,
            ChartOption.BidAndAskAsCandles => Resource.Drawable.ic_chart_option_bid_price,
            ChartOption.Orders => Resource.Drawable.ic_chart_option_orders,
            ChartOption.PeriodSeparators => Resource.Drawable.ic_chart_option_period_separators,
            ChartOption.TickVolume => Resource.Drawable.ic_chart_option_tick_volume,
            ChartOption.Grid => Resource.Drawable.ic_chart_option_grid,
            ChartOption.Vibration => Resource.Drawable.ic_chart_option_vibration,
            ChartOption.ManualDrawing => Resource.Drawable.ic_chart_option_drawing_shape,
            ChartOption.IndicatorTitles => Resource.Drawable.ic_chart_option_indicator_titles,
            _ => throw new ArgumentOutOfRangeException(nameof(value), value, null)
        };
    }
}
