/*
 * Builds the full-screen chart's main tool strip from the v_chart_main_tools_panel layout and ties
 * each control to an IChartMainToolsPanelViewModel. Every control sends short and long taps to
 * separate commands. Most controls also follow the view model's SelectedSheet value. For example,
 * when SelectedSheet is Indicators, only IndicatorImageView gets Selected = true, and the period
 * text keeps its normal color. The period text also shows the formatted ChartFramePeriod, and the
 * plot-type icon swaps its drawable to match ChartPlotType.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.FullScreenChart.ToolsPanel;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;
using Android.Runtime;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.ToolsPanel
{
    /// <summary>
    /// The Register attribute gives the class a fixed Java name, so Android layouts and inflation
    /// can create it by that name instead of a generated one.
    /// </summary>
    [Register("ctrader.ChartMainToolsPanelView")]
    public class ChartMainToolsPanelView : BindableView<ChartMainToolsPanelView, IChartMainToolsPanelViewModel>
    {
        /// <summary>
        /// The (Context, IAttributeSet) shape is the one Android calls when it inflates this view
        /// from XML. Code can leave out the attribute set and pass null.
        /// </summary>
        public ChartMainToolsPanelView(Context context, IAttributeSet attributeSet = null)
            : base(context, attributeSet) { }

        public override InflatePriority InflatePriority => InflatePriority.None;

        protected override int LayoutId => Resource.Layout.v_chart_main_tools_panel;

        /// <summary>
        /// These properties are expression-bodied, so each access runs FindViewById again. They
        /// return a control only after the LayoutId layout is in this view's hierarchy, and null if
        /// the id is missing from that layout.
        /// </summary>
        private TextView ChartFramePeriodTextView => FindViewById<TextView>(Resource.Id.id_chart_frame_period);
        private ImageView PlotTypeImageView => FindViewById<ImageView>(Resource.Id.id_plot_type);
        private ImageView IndicatorImageView => FindViewById<ImageView>(Resource.Id.id_indicators);
        private ImageView OrderImageView => FindViewById<ImageView>(Resource.Id.id_order);
        private ImageView DrawingImageView => FindViewById<ImageView>(Resource.Id.id_drawing);
        private ImageView CrosshairImageView => FindViewById<ImageView>(Resource.Id.id_crosshair);
        private ImageView SettingsImageView => FindViewById<ImageView>(Resource.Id.id_settings);

        protected override void CreateBindings(BindingDescriptionSet<ChartMainToolsPanelView, IChartMainToolsPanelViewModel> bindingSet)
        {
            // The base bindings are registered first, and the bindings below are added to the same
            // set.
            base.CreateBindings(bindingSet);

            // Two one-way bindings read SelectedSheet for the period text. One picks the text
            // color from a theme attribute: the highlighted attribute when the value is Periods,
            // the plain one otherwise. The other sets Selected, so the color and the selected
            // state change together.
            bindingSet
                .BindText(ChartFramePeriodTextView, vm => vm.ChartFramePeriod, ChartFramePeriodToStringConverter.Instance)
                .BindClick(ChartFramePeriodTextView, vm => vm.ChartFramePeriodShortTapCommand)
                .BindLongClick(ChartFramePeriodTextView, vm => vm.ChartFramePeriodLongTapCommand)
                .BindOneWay(ChartFramePeriodTextView, (v, value) => v.SetTextColor(v.GetMaterialColor(value == ChartSheetKind.Periods ? Resource.Attribute.g_chart_tool_sheet_kind_highlighted : Resource.Attribute.g_chart_tool_sheet_kind)), vm => vm.SelectedSheet)
                .BindOneWay(ChartFramePeriodTextView, (v, value) => { v.Selected = value == ChartSheetKind.Periods; }, vm => vm.SelectedSheet);

            // The icon's drawable comes from ChartPlotType through
            // ChartPlotTypeToDrawableIdConverter, so changing the plot type in the view model
            // changes the image here.
            bindingSet
                .BindClick(PlotTypeImageView, vm => vm.PlotTypeShortTapCommand)
                .BindLongClick(PlotTypeImageView, vm => vm.PlotTypeLongTapCommand)
                .BindDrawableId(PlotTypeImageView, vm => vm.ChartPlotType, ChartPlotTypeToDrawableIdConverter.Instance)
                .BindOneWay(PlotTypeImageView, (v, value) => { v.Selected = value == ChartSheetKind.PlotTypes; }, vm => vm.SelectedSheet);


            bindingSet
                .BindClick(IndicatorImageView, vm => vm.IndicatorShortTapCommand)
                .BindOneWay(IndicatorImageView, (v, value) => { v.Selected = value == ChartSheetKind.Indicators; }, vm => vm.SelectedSheet)
                .BindLongClick(IndicatorImageView, vm => vm.IndicatorLongTapCommand);

            bindingSet
                .BindClick(OrderImageView, vm => vm.OrderShortTapCommand)
                .BindLongClick(OrderImageView, vm => vm.OrderLongTapCommand)
                .BindOneWay(OrderImageView, (v, value) => { v.Selected = value == ChartSheetKind.None; }, vm => vm.SelectedSheet);


            bindingSet
                .BindClick(DrawingImageView, vm => vm.DrawingShortTapCommand)
                .BindLongClick(DrawingImageView, vm => vm.DrawingLongTapCommand)
                .BindOneWay(DrawingImageView, (v, value) => { v.Selected = value == ChartSheetKind.DrawingTools; }, vm => vm.SelectedSheet);


            // The crosshair has only tap commands. Its Selected state is not tied to SelectedSheet
            // in this view.
            bindingSet
                .BindClick(CrosshairImageView, vm => vm.CrosshairShortTapCommand)
                .BindLongClick(CrosshairImageView, vm => vm.CrosshairLongTapCommand);


            bindingSet
                .BindClick(SettingsImageView, vm => vm.SettingsShortTapCommand)
                .BindLongClick(SettingsImageView, vm => vm.SettingsLongTapCommand)
                .BindOneWay(SettingsImageView, (v, value) => { v.Selected = value == ChartSheetKind.Settings; }, vm => vm.SelectedSheet);
        }
    }
}
