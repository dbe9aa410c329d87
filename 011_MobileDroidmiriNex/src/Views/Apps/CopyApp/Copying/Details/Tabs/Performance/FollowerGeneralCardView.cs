/*
 * Shows the general section of a follower's performance card: account number, leverage, all-time
 * ROI, equity, equity stop loss and status, each taken from an IFollowerGeneralCardViewModel.
 * LayoutId names the layout whose ids the private properties look up. CreateBindings wires each
 * value TextView to a view-model property, while Localize fills the fixed label texts.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Common.Domain.Copy.Followers;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.Details.Tabs.Performance.GeneralCard;
using Mobile.ViewModels.Converters;
using Core.Binding.BindingContext;
using Android.Views;
using Android.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Copying.Details.Tabs.Performance
{
    /// <summary>
    /// Registers the class under this Java name so that layout XML can refer to the custom view by
    /// it.
    /// </summary>
    [Register("ctrader.FollowerGeneralCardView")]
    public class FollowerGeneralCardView : BindableView<FollowerGeneralCardView, IFollowerGeneralCardViewModel>
    {
        /// <summary>
        /// Applied to a leverage of 500 this gives "1:500"; N0 drops decimals and adds the
        /// culture's group separator, so 1000 becomes "1:1,000" in an English culture.
        /// </summary>
        private const string LeverageFormat = "1:{0:N0}";

        protected override int LayoutId => Resource.Layout.view_follower_general_card;

        /// <summary>
        /// Constructor for creating the view in code; it passes no XML attributes to the base.
        /// </summary>
        public FollowerGeneralCardView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from a layout, where the attribute set carries the XML
        /// attributes.
        /// </summary>
        public FollowerGeneralCardView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        protected override void CreateBindings(BindingDescriptionSet<FollowerGeneralCardView, IFollowerGeneralCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The ROI format has three sections, so 12.3 gives "+12.30%", -4 gives "-4.00%" and
            // zero gives "0.00%", and DecimalToColorConverter sets the text colour from the same
            // value. The stop-loss currency is Gone while the stop-loss text is null or empty. The
            // status colour comes from FollowerStatusToColorCombiner, which uses both
            // FollowerStatus and IsCollateralOver, and SetTextColor applies it.
            bindingSet
                .BindText(AccountNumber, vm => vm.TraderLogin, LongToStringConverter.Instance)
                .BindText(Leverage, vm => vm.Leverage, StringFormatConverter.Instance, LeverageFormat)
                .BindText(AllTimeRoi, vm => vm.AllTimeRoi, StringFormatConverter.Instance, "{0:+0.00;-0.00;0.00}%")
                .BindTextColor(AllTimeRoi, vm => vm.AllTimeRoi, new DecimalToColorConverter(AllTimeRoi))
                .BindText(Equity, vm => vm.Equity)
                .BindText(EquityCurrency, vm => vm.FollowerDepositCurrency)
                .BindText(EquityStopLoss, vm => vm.EquityStopLoss)
                .BindText(EquityStopLossCurrency, vm => vm.FollowerDepositCurrency)
                .BindVisibility(EquityStopLossCurrency, vm => vm.EquityStopLoss, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance)
                .BindText(Status, vm => vm.FollowerStatusDescription)
                .BindOneWayCombining(
                     Status,
                     (v, value) => v.SetTextColor(value),
                     new FollowerStatusToColorCombiner(Status),
                     vm => vm.FollowerStatus,
                     vm => vm.IsCollateralOver);
        }

        protected override void Localize()
        {
            base.Localize();

            // Labels are set once here rather than bound, and several get a colon appended to the
            // localized string.
            CardLabel.Text = MobileStrings.General;
            AccountNumberLabel.Text = MobileStrings.Copy_CopyingAccountNumber;
            LeverageLabel.Text = MobileStrings.Leverage + ":";
            AllTimeRoiLabel.Text = MobileStrings.Copy_AllTimeROI;
            EquityLabel.Text = MobileStrings.Equity + ":";
            EquityStopLossLabel.Text = MobileStrings.EquityStopLoss + ":";
            StatusLabel.Text = MobileStrings.Copy_InvestmentStatus;
            // A TextView shows its hint only while its text is empty, so a missing stop loss
            // appears as a dash with no currency beside it.
            EquityStopLoss.Hint = "-";
        }

        /// <summary>
        /// Each of these properties calls FindViewById on every access, so using one several times
        /// repeats the lookup.
        /// </summary>
        private TextView CardLabel => FindViewById<TextView>(Resource.Id.card_label);

        private TextView AccountNumberLabel => FindViewById<TextView>(Resource.Id.account_number_label);

        private TextView AccountNumber => FindViewById<TextView>(Resource.Id.account_number);

        private TextView LeverageLabel => FindViewById<TextView>(Resource.Id.leverage_label);

        private TextView Leverage => FindViewById<TextView>(Resource.Id.leverage);

        private TextView AllTimeRoiLabel => FindViewById<TextView>(Resource.Id.all_time_roi_label);

        private TextView AllTimeRoi => FindViewById<TextView>(Resource.Id.all_time_roi);

        private TextView EquityLabel => FindViewById<TextView>(Resource.Id.equity_label);

        private TextView Equity => FindViewById<TextView>(Resource.Id.equity);

        private TextView EquityCurrency => FindViewById<TextView>(Resource.Id.equity_currency);

        private TextView EquityStopLossLabel => FindViewById<TextView>(Resource.Id.equity_stop_loss_label);

        private TextView EquityStopLoss => FindViewById<TextView>(Resource.Id.equity_stop_loss);

        private TextView EquityStopLossCurrency => FindViewById<TextView>(Resource.Id.equity_stop_loss_currency);

        private TextView StatusLabel => FindViewById<TextView>(Resource.Id.status_label);

        private TextView Status => FindViewById<TextView>(Resource.Id.status);
    }
}
