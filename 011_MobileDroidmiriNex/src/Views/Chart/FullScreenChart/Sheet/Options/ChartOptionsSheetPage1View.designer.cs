using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.ViewModels.Chart.FullScreenChart.Sheet;
using System.Linq.Expressions;
using en = Mobile.LocalizedStrings.MobileStrings;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Options {
    public sealed class ChartOptionsSheetPage1View : TabFragment<IChartOptionsSheetPage1ViewModel> {
        
        protected override int LayoutId => Resource.Layout.chart_light_option_sheet_page_layout_1;
        public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.Medium;

        #region Bindings

        protected override void CreateBindings(View view, Core.Binding.BindingContext.BindingDescriptionSet<BaseFragment<IChartOptionsSheetPage1ViewModel>, IChartOptionsSheetPage1ViewModel> bindingSet) {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindDataContext(AskOption, vm => vm.AskOption)
                .BindDataContext(BidOption, vm => vm.BidOption)
                .BindDataContext(PositionsOption, vm => vm.PositionsOption)
                .BindDataContext(OrdersOption, vm => vm.OrdersOption)
                .BindDataContext(PeriodSeparatorsOption, vm => vm.PeriodSeparatorsOption)
                .BindDataContext(TickVolumeOption, vm => vm.TickVolumeOption)
                .BindDataContext(TargetsOption, vm => vm.TargetsOption)
                .BindDataContext(PriceAlertsOption, vm => vm.PriceAlertsOption);
        }

        private ChartOptionsSheetItemView AskOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.ask_sheet_option);
        private ChartOptionsSheetItemView BidOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.bid_sheet_option);
        private ChartOptionsSheetItemView OrdersOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.orders_sheet_option);
        private ChartOptionsSheetItemView PositionsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.positions_sheet_option);
        private ChartOptionsSheetItemView PriceAlertsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.price_alerts_sheet_option);
        private ChartOptionsSheetItemView TargetsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.targets_sheet_option);
        private ChartOptionsSheetItemView TickVolumeOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.volume_sheet_option);
        private ChartOptionsSheetItemView PeriodSeparatorsOption => FindViewById<ChartOptionsSheetItemView>(Resource.Id.separators_sheet_option);

        #endregion Bindings
    }
}
