using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Views.Controls;
using System.Linq.Expressions;
using Mobile.ViewModels.Chart.Targets.TradingCentral.ChartSheet;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Chart.Targets.ActionSheet;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet.Targets {
    [Register("mirinex.TradingCentralChartTargetSheetView")]
    public sealed class TradingCentralChartTargetSheetView : BindableView<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel> {

        public TradingCentralChartTargetSheetView(Context context) : base(context) { }
        public TradingCentralChartTargetSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet) { }

        protected override int LayoutId => Resource.Layout.trading_central_chart_target_sheet_layout;
        protected override bool HasHideKeyboardOnTouchIfNotFocusedBehavior => true;

        public override Mobile.Droid.Infrastructure.Views.InflatePriority InflatePriority => Mobile.Droid.Infrastructure.Views.InflatePriority.High;

        #region Bindings

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<TradingCentralChartTargetSheetView, ITradingCentralChartTargetSheetViewModel> bindingSet) {
            base.CreateBindings(bindingSet);
            
            bindingSet.BindClickAndEnability(ShowDetailsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowDetailsCommand);
            bindingSet.BindClickAndEnability(ShowSettingsImageButton, vm => vm.TargetActionSheetContentViewModel.ShowSettingsCommand);

            bindingSet.BindText(TargetTermTextView, vm => vm.TargetActionSheetContentViewModel.TargetTermString);
            bindingSet.BindText(SymbolNameAndTargetPriceTextView, vm => vm.TargetActionSheetContentViewModel.SymbolNameAndTargetPrice);
            bindingSet.BindText(UserDateTimeTextView, vm => vm.TargetActionSheetContentViewModel.UserDateTimeString);

            bindingSet.BindDataContext(TargetTradeView, vm => vm.TargetActionSheetContentViewModel.TradeViewModel);
        }

        private TextView TargetTermTextView => FindViewById<TextView>(Resource.Id.target_term_tv);
        private TextView SymbolNameAndTargetPriceTextView => FindViewById<TextView>(Resource.Id.symbol_name_and_target_price_tv);
        private TextView UserDateTimeTextView => FindViewById<TextView>(Resource.Id.user_date_time_tv);

        private ImageButton ShowDetailsImageButton => FindViewById<ImageButton>(Resource.Id.show_target_details_ib);
        private ImageButton ShowSettingsImageButton => FindViewById<ImageButton>(Resource.Id.show_target_settings_ib);

        private TargetTradeView TargetTradeView => FindViewById<TargetTradeView>(Resource.Id.target_trade_view);

        #endregion Bindings
    }
}
