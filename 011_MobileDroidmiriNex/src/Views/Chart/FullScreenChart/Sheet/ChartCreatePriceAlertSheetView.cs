/*
 * Shows a sheet for creating a price alert from the chart. The layout is inflated from its
 * resource, the bid and ask buttons and detail texts are filled from the view model, and the
 * decimal Price reaches its text view through a decimal-to-string converter. Tapping either button
 * runs the matching view-model command, and the checkbox's checked state is tied to
 * LeaveHorizontalLine. The title and checkbox labels are not bound; Localize sets them once from
 * localized strings.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.Infrastructure.Views;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Converters;

namespace Mobile.Droid.miriNex.Views.Chart.FullScreenChart.Sheet
{
    /// <summary>
    /// Gives the class a Java-side name so Android can refer to this view, for example from layout
    /// XML.
    /// </summary>
    [global::Android.Runtime.Register("ctrader.ChartCreatePriceAlertSheetView")]
    public class ChartCreatePriceAlertSheetView : BindableConstraintView<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel>
    {
        public ChartCreatePriceAlertSheetView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Android calls this constructor when it inflates the view from XML with attributes.
        /// </summary>
        public ChartCreatePriceAlertSheetView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        public override InflatePriority InflatePriority => InflatePriority.Secondary;

        protected override int LayoutId => Resource.Layout.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView;

        /// <summary>
        /// The base bindings are created first. Each chained call then links one control to one
        /// view-model member, and all of them add to the same binding set.
        /// </summary>
        protected override void CreateBindings(global::Core.Binding.BindingContext.BindingDescriptionSet<ChartCreatePriceAlertSheetView, IChartCreatePriceAlertSheetViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(AskDetailsTextView, vm => vm.AskPriceAlertDetails)
                .BindText(BidDetailsTextView, vm => vm.BidPriceAlertDetails)
                .BindText(CreateBidPriceAlertButton, vm => vm.BidPriceAlertTitle)
                .BindText(CreateAskPriceAlertButton, vm => vm.AskPriceAlertTitle)
                .BindText(PriceTextView, vm => vm.Price, DecimalToStringConverter.Instance)
                .BindClick(CreateAskPriceAlertButton, vm => vm.CreateAskPriceAlertCommand)
                .BindClick(CreateBidPriceAlertButton, vm => vm.CreateBidPriceAlertCommand)
                .BindChecked(LeaveHorizontalLineCheckBox, vm => vm.LeaveHorizontalLine)
                ;
        }

        protected override void Localize()
        {
            base.Localize();

            TitleTextView.Text = MobileStrings.NotifyMeWhen;
            LeaveHorizontalLineCheckBox.Text = MobileStrings.LeaveTheHorizontalLine;
        }

        /// <summary>
        /// Each child-view property calls FindViewById on every access instead of caching the
        /// result, so it only finds a view once the layout has been inflated.
        /// </summary>
        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_title);

        private TextView BidDetailsTextView => FindViewById<TextView>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_bidPriceAlertDetails);

        private TextView AskDetailsTextView => FindViewById<TextView>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_askPriceAlertDetails);

        private TextView PriceTextView => FindViewById<TextView>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_priceTextView);

        private Button CreateBidPriceAlertButton => FindViewById<Button>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_createBidPriceAlertButton);

        private Button CreateAskPriceAlertButton => FindViewById<Button>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_createAskPriceAlertButton);

        private CheckBox LeaveHorizontalLineCheckBox => FindViewById<CheckBox>(Resource.Id.cTrader__Fragments__Chart__ChartCreatePriceAlertSheetView_createAskPriceAlertCheckBox);
    }
}
