/*
 * Second page of the chart options pager. It inflates its own layout and gives each of its six
 * option rows a data context taken from the matching sub-view-model property on the page's view
 * model. The magnet and tooltip rows use their own view types; the grid, vibration, manual drawing
 * and indicator titles rows share the generic item view. Each row is found by id in this page's
 * layout, so the layout must contain every id referenced below.
 */
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.Infrastructure.Views;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options
{
    public sealed class ChartOptionsSheetPage2View : TabFragment<IChartOptionsSheetPage2ViewModel>
    {
        protected override int LayoutId => Resource.Layout.chart_options_sheet_page2_view;

        public override InflatePriority InflatePriority => InflatePriority.Idle;

        protected override void CreateBindings(Android.Views.View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IChartOptionsSheetPage2ViewModel>, IChartOptionsSheetPage2ViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Each call sets one row's data context, not a property on the row. The row's own
            // bindings then run against that sub-view-model instead of against this page's view
            // model.
            bindingSet
                .BindDataContext(GridOption, (IChartOptionsSheetPage2ViewModel vm) => vm.GridOption)
                .BindDataContext(VibrationOption, (IChartOptionsSheetPage2ViewModel vm) => vm.VibrationOption)
                .BindDataContext(ManualDrawingItem, (IChartOptionsSheetPage2ViewModel vm) => vm.ManualDrawingOption)
                .BindDataContext(IndicatorTitlesItem, (IChartOptionsSheetPage2ViewModel vm) => vm.IndicatorTitlesOption)
                .BindDataContext(TooltipOption, (IChartOptionsSheetPage2ViewModel vm) => vm.TooltipOption)
                .BindDataContext(MagnetOption, (IChartOptionsSheetPage2ViewModel vm) => vm.MagnetOption);
        }
        
        /// <summary>
        /// These properties call FindViewById on every read instead of caching the view. Each
        /// access repeats the lookup in this fragment's layout.
        /// </summary>
        private ChartOptionsSheetItemView GridOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionsGridOption);
        private ChartMagnetOptionSheetItemView MagnetOption => FindViewById<ChartMagnetOptionSheetItemView>(Resource.Id.chartOptionsMagnetOption);
        private ChartOptionsSheetItemView VibrationOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionsVibrationOption);
        private ChartOptionsSheetTooltipItemView TooltipOption => FindViewById<ChartOptionsSheetTooltipItemView>(Resource.Id.chartOptionsTooltipOption);
        private ChartOptionsSheetItemView ManualDrawingItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionManualDrawingOption);
        private ChartOptionsSheetItemView IndicatorTitlesItem => FindViewById<ChartOptionsSheetItemView>(Resource.Id.chartOptionsIndicatorTitlesOption);
    }
}
