/*
 * Shows the unrealized profit-and-loss card in a position's details: swaps, broker, mirroring and
 * partner commissions, currency conversion fee, and gross and net unrealized PnL. CreateBindings
 * ties the values, three titles and the visibility of the swaps and commissions groups to
 * IPositionDetailsUnrealizedPnLCardViewModel. Localize writes the remaining titles from localized
 * strings. Child views are found by id on each access.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Content;

using Core.Binding.BindingContext;
using Core.Binding.Bindings;

using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// The Java name lets layout XML place this card as a custom view element.
    /// </summary>
    [Register("mirinex.PositionDetailsUnrealizedPnlCardView")]
    public class PositionDetailsUnrealizedPnlCardView : BindableView<PositionDetailsUnrealizedPnlCardView, IPositionDetailsUnrealizedPnLCardViewModel>
    {
        public PositionDetailsUnrealizedPnlCardView(Context context, IAttributeSet attributeSet = null)
                    : base(context, attributeSet)
        {
        }


        protected override int LayoutId => Resource.Layout.PositionDetailsUnrealizedPnlCardView;

        protected override void CreateBindings(BindingDescriptionSet<PositionDetailsUnrealizedPnlCardView, IPositionDetailsUnrealizedPnLCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The mirroring commission value is bound from FollowerCommission and the conversion
            // fee from PnlConversionFee, so screen labels and property names differ. SwapsGroup
            // and CommissionsAndFeesGroup are ConstraintLayout Groups, so one visibility binding
            // shows or hides every view each group references. For example, IsSwapVisible false
            // hides the whole swaps section at once.
            bindingSet.BindText(UnrealizedSwapsValue, vm => vm.Swap).BindText(UnrealizedBrokerCommissionValue, vm => vm.BrokerCommission)
                      .BindText(UnrealizedMirroringCommissionValue, vm => vm.FollowerCommission).BindText(UnrealizedPartnerCommissionValue, vm => vm.PartnerCommission)
                      .BindText(UnrealizedCurrencyConversionFeeValue, vm => vm.PnlConversionFee).BindText(GrossUnrealizedPnLValue, vm => vm.GrossProfit)
                      .BindText(NetUnrealizedPnLValue, vm => vm.NetProfit).BindVisibility(SwapsGroup, vm => vm.IsSwapVisible)
                      .BindVisibility(CommissionsAndFeesGroup, vm => vm.IsCommissionsVisible)
                      .BindText(UnrealizedSwapsTitle, vm => vm.UnrealizedSwapsTitle).BindText(GrossUnrealizedPnLTitle, vm => vm.GrossProfitTitle)
                      .BindText(NetUnealizedPnLTitle, vm => vm.NetProfitTitle);
        }

        /// <summary>
        /// Sets the card header and the four commission and fee titles as fixed text. The swaps,
        /// gross and net titles are not touched here; they come from bindings in CreateBindings.
        /// Each ! assumes the id exists in the inflated layout.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardHeaderView!.Text = MobileStrings.UnrealizedPnL;
            UnrealizedBrokerCommissionTitle!.Text = MobileStrings.UnrealizedBrokerCommission;
            UnrealizedMirroringCommissionTitle!.Text = MobileStrings.UnrealizedMirroringCommission;
            UnrealizedPartnerCommissionTitle!.Text = MobileStrings.UnrealizedPartnerCommission;
            UnrealizedCurrencyConversionFeeTitle!.Text = MobileStrings.UnrealizedCurrencyConversionFee;
        }

        /// <summary>
        /// Like every accessor below, this calls FindViewById on each read; nothing is cached.
        /// </summary>
        private TextView? CardHeaderView => FindViewById<TextView?>(Resource.Id.CardHeader);

        private TextView? UnrealizedSwapsTitle => FindViewById<TextView?>(Resource.Id.UnrealizedSwapsTitle);

        private TextView? UnrealizedSwapsValue => FindViewById<TextView?>(Resource.Id.UnrealizedSwapsValue);

        private TextView? UnrealizedBrokerCommissionTitle => FindViewById<TextView?>(Resource.Id.UnrealizedBrokerCommissionTitle);

        private TextView? UnrealizedBrokerCommissionValue => FindViewById<TextView?>(Resource.Id.UnrealizedBrokerCommissionValue);

        private TextView? UnrealizedPartnerCommissionTitle => FindViewById<TextView>(Resource.Id.UnrealizedPartnerCommissionTitle);

        private TextView? UnrealizedPartnerCommissionValue => FindViewById<TextView?>(Resource.Id.UnrealizedPartnerCommissionValue);

        private TextView? UnrealizedMirroringCommissionTitle => FindViewById<TextView?>(Resource.Id.UnrealizedMirroringCommissionTitle);

        private TextView? UnrealizedMirroringCommissionValue => FindViewById<TextView?>(Resource.Id.UnrealizedMirroringCommissionValue);

        private TextView? UnrealizedCurrencyConversionFeeTitle => FindViewById<TextView?>(Resource.Id.UnrealizedCurrencyConversionFeeTitle);

        private TextView? UnrealizedCurrencyConversionFeeValue => FindViewById<TextView?>(Resource.Id.UnrealizedCurrencyConversionFeeValue);

        private TextView? GrossUnrealizedPnLTitle => FindViewById<TextView?>(Resource.Id.GrossUnrealizedPnLTitle);

        private TextView? GrossUnrealizedPnLValue => FindViewById<TextView?>(Resource.Id.GrossUnrealizedPnLValue);

        /// <summary>
        /// Bound to NetProfitTitle in CreateBindings rather than set in Localize.
        /// </summary>
        private TextView? NetUnealizedPnLTitle => FindViewById<TextView?>(Resource.Id.NetUnealizedPnLTitle);

        private TextView? NetUnrealizedPnLValue => FindViewById<TextView?>(Resource.Id.NetUnrealizedPnLValue);

        /// <summary>
        /// A ConstraintLayout Group holds no views itself. Changing its visibility applies that
        /// visibility to each view listed in its referenced ids.
        /// </summary>
        private Group? SwapsGroup => FindViewById<Group?>(Resource.Id.SwapsGroup);

        private Group? CommissionsAndFeesGroup => FindViewById<Group?>(Resource.Id.CommissionsAndFeesGroup);

    }
}
