/*
 * Shows the results and fees section of a deal's details: realized swaps, broker, partner,
 * mirroring and currency conversion charges, and gross and net realized profit or loss.
 * CreateBindings ties each value view to a formatted view model property. It also ties two
 * ConstraintLayout groups to visibility flags, one for swaps and one for commissions and fees.
 * Localize sets the fixed titles, except the swaps title, which comes from the view model through
 * a binding. Views are looked up by id on every property read.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.ResultsAndFees
{
    /// <summary>
    /// Registers the Java peer under a fixed name made of the string prefix and the class name, so
    /// layout XML can refer to this view by that name.
    /// </summary>
    [Register("ctrader." + nameof(DealDetailsResultsAndFeesCardView))]
    public class DealDetailsResultsAndFeesCardView : BindableView<DealDetailsResultsAndFeesCardView, IDealDetailsResultsAndFeeCardViewModel>
    {
        /// <summary>
        /// This matches the constructor Android uses when inflating from XML. The null attribute
        /// default allows creation from code.
        /// </summary>
        public DealDetailsResultsAndFeesCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// Every id looked up below must exist in this layout. Otherwise FindViewById returns null
        /// and the binding or title assignment receives a null view.
        /// </summary>
        protected override int LayoutId => Resource.Layout.DealDetailsResultsAndFeesCardView;

        /// <summary>
        /// These are expression-bodied lookups with no caching, so each read walks the view tree
        /// again.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.ResultsAndFeesTitleLabel);
        private TextView RealizedSwapsTitleTextView => FindViewById<TextView>(Resource.Id.RealizedSwapsTitleLabel);
        private TextView RealizedSwapsValueTextView => FindViewById<TextView>(Resource.Id.RealizedSwapsValueTextView);
        private TextView RealizedBrokerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.RealizedBrokerCommissionTitleLabel);
        private TextView RealizedBrokerCommissionValueTextView => FindViewById<TextView>(Resource.Id.RealizedBrokerCommissionValueTextView);
        private TextView RealizedPartnerCommissionTitleTextView => FindViewById<TextView>(Resource.Id.RealizedPartnerCommissionTitleLabel);
        private TextView RealizedPartnerCommissionValueTextView => FindViewById<TextView>(Resource.Id.RealizedPartnerCommissionValueTextView);
        private TextView RealizedMirroringCommissionTitleTextView => FindViewById<TextView>(Resource.Id.RealizedMirroringCommissionTitleLabel);
        private TextView RealizedMirroringCommissionValueTextView => FindViewById<TextView>(Resource.Id.RealizedMirroringCommissionValueTextView);
        private TextView RealizedCurrencyConversionFeeTitleTextView => FindViewById<TextView>(Resource.Id.RealizedCurrencyConversionFeeTitleLabel);
        private TextView RealizedCurrencyConversionFeeValueTextView => FindViewById<TextView>(Resource.Id.RealizedCurrencyConversionFeeValueTextView);
        private TextView GrossRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.GrossRealizedPLTitleLabel);
        private TextView GrossRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.GrossRealizedPLValueTextView);
        private TextView NetRealizedPnLTitleTextView => FindViewById<TextView>(Resource.Id.NetRealizedPLTitleLabel);
        private TextView NetRealizedPnLValueTextView => FindViewById<TextView>(Resource.Id.NetRealizedPLValueTextView);

        /// <summary>
        /// Each group hides or shows every view the layout assigns to it, so one flag controls a
        /// whole block of rows.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.Group SwapsGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.RealizedSwapsGroup);
        private AndroidX.ConstraintLayout.Widget.Group CommissionsAndFeesGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.CommissionsAndFeesGroup);

        protected override void CreateBindings(BindingDescriptionSet<DealDetailsResultsAndFeesCardView, IDealDetailsResultsAndFeeCardViewModel> bindingSet)
        {
            // Base bindings go in first, and this card adds its own to the same set.
            base.CreateBindings(bindingSet);

            bindingSet.BindText(RealizedSwapsValueTextView,
                model => model.RealizedSwaps);

            bindingSet.BindText(RealizedBrokerCommissionValueTextView,
                model => model.RealizedBrokerCommission);

            bindingSet.BindText(RealizedPartnerCommissionValueTextView,
                model => model.RealizedPartnerCommission);

            // The mirroring commission view displays RealizedCopyTradingCommission. When tracing
            // this figure, search the view model for that name rather than the view's name.
            bindingSet.BindText(RealizedMirroringCommissionValueTextView,
                model => model.RealizedCopyTradingCommission);

            bindingSet.BindText(GrossRealizedPnLValueTextView,
                model => model.GrossRealizedPnL);

            bindingSet.BindText(NetRealizedPnLValueTextView,
                model => model.NetRealizedPnL);

            bindingSet.BindText(RealizedCurrencyConversionFeeValueTextView,
                model => model.RealizedCurrencyConversionFee);

            // Unlike the other titles, the swaps title text is supplied by the view model. That is
            // why Localize does not set it.
            bindingSet.BindText(RealizedSwapsTitleTextView,
                model => model.RealizedSwapsTitle);

            // AreSwapsVisible and AreCommissionsAndFeesVisible each drive a group defined in the
            // layout rather than individual views. Adding a row to a group in the layout puts it
            // under that flag with no change here.
            bindingSet.BindVisibility(SwapsGroup,
                model => model.AreSwapsVisible);

            bindingSet.BindVisibility(CommissionsAndFeesGroup,
                model => model.AreCommissionsAndFeesVisible);
        }

        /// <summary>
        /// Calls the base first, then writes the static titles. Only titles with fixed text are set
        /// here.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardTitleView.Text = MobileStrings.ResultsAndFees;
            RealizedBrokerCommissionTitleTextView.Text = MobileStrings.RealizedBrokerCommission;
            RealizedPartnerCommissionTitleTextView.Text = MobileStrings.RealizedPartnerCommissions;
            RealizedMirroringCommissionTitleTextView.Text = MobileStrings.RealizedMirroringCommission;
            GrossRealizedPnLTitleTextView.Text = MobileStrings.DealDetails_GrossRealPL;
            NetRealizedPnLTitleTextView.Text = MobileStrings.DealDetails_NetRealPL;
            RealizedCurrencyConversionFeeTitleTextView.Text = MobileStrings.RealizedCurrencyConversionFee;
        }
    }
}
