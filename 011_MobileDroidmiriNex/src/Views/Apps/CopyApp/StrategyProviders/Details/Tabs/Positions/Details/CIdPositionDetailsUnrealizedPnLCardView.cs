/*
 * Defines a card view that lays out the unrealized profit and loss breakdown of a copied position:
 * swaps, broker, mirroring and partner commissions, and gross and net totals. The base class
 * inflates the layout named by LayoutId. Localize fills the fixed titles, and CreateBindings ties
 * each value view to a view model property. The swap title is the one title that is bound rather
 * than set in Localize. None of the views here are null-checked, so the layout must contain every
 * one of them or setting Text fails.
 */
using Android.Content;
using Android.Util;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details.UnrealizedProfitAndLoss;
using Core.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs.Positions.Details
{
    /// <summary>
    /// The Register attribute gives the managed class this Java class name, which is the name a
    /// layout file uses to reference the view.
    /// </summary>
    [Android.Runtime.Register("ctrader.CIdPositionDetailsUnrealizedProfitAndLossView")]
    public class CIdPositionDetailsUnrealizedPnLCardView : BindableView<CIdPositionDetailsUnrealizedPnLCardView, ICIdPositionDetailsUnrealizedPnLViewModel>
    {
        /// <summary>
        /// attributeSet defaults to null so the view can also be created in code; inflation from a
        /// layout passes its XML attributes.
        /// </summary>
        public CIdPositionDetailsUnrealizedPnLCardView(Context context, IAttributeSet attributeSet = null) 
            : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The base class inflates this layout, and every view id looked up below is searched for
        /// inside it.
        /// </summary>
        protected override int LayoutId => 2131427481;

        protected override void Localize()
        {
            base.Localize();

            // These titles are static text; the swap title is absent here because CreateBindings
            // binds it instead.
            CardTitleView.Text = MobileStrings.UnrealizedPnL;
            UnrealizedBrokerCommissionTitleTextView.Text = MobileStrings.UnrealizedBrokerCommission;
            UnrealizedMirroringCommissionTitleTextView.Text = MobileStrings.UnrealizedMirroringCommission;
            UnrealizedPartnerCommissionTitleTextView.Text = MobileStrings.UnrealizedPartnerCommission;
            // The views named GrossRealizedPnL and NetRealizedPnL receive the abbreviated
            // unrealized captions, and their value views are bound to GrossProfit and NetProfit
            // below.
            GrossRealizedPnLTitleTextView.Text = MobileStrings.GrossUnrealized_Abbreviated;
            NetRealizedPnLTitleTextView.Text = MobileStrings.NetUnrealized_Abbreviated;
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<CIdPositionDetailsUnrealizedPnLCardView, ICIdPositionDetailsUnrealizedPnLViewModel> bindingSet)
        {
            // Base bindings are created first, and the card's own bindings are added to the same
            // set.
            base.CreateBindings(bindingSet);

            // No converter is passed to any of these bindings, unlike the history rows, so the
            // text comes from the view model properties as they are.
            bindingSet.BindText(UnrealizedSwapsValueTextView, vm => vm.Swap);
            bindingSet.BindText(UnrealizedBrokerCommissionValueTextView, vm => vm.BrokerCommission);
            // The mirroring commission row shows the FollowerCommission property.
            bindingSet.BindText(UnrealizedMirroringCommissionValueTextView, vm => vm.FollowerCommission);
            bindingSet.BindText(UnrealizedPartnerCommissionValueTextView, vm => vm.PartnerCommission);
            bindingSet.BindText(GrossRealizedPnLValueTextView, vm => vm.GrossProfit);
            bindingSet.BindText(NetRealizedPnLValueTextView, vm => vm.NetProfit);
            // Because the swap title is bound, it can change with the view model, while the other
            // titles stay fixed by Localize.
            bindingSet.BindText(UnrealizedSwapsTitleTextView, vm => vm.UnrealizedSwapsTitle);
        }

        /// <summary>
        /// Each property calls FindViewById on every access, so repeated use searches the view
        /// hierarchy each time.
        /// </summary>
        private Android.Widget.TextView CardTitleView => FindViewById<Android.Widget.TextView>(2131231434);

        private Android.Widget.TextView UnrealizedSwapsTitleTextView => FindViewById<Android.Widget.TextView>(2131231452);

        private Android.Widget.TextView UnrealizedSwapsValueTextView => FindViewById<Android.Widget.TextView>(2131231453);

        private Android.Widget.TextView UnrealizedBrokerCommissionTitleTextView => FindViewById<Android.Widget.TextView>(2131231443);

        private Android.Widget.TextView UnrealizedBrokerCommissionValueTextView => FindViewById<Android.Widget.TextView>(2131231444);

        private Android.Widget.TextView UnrealizedPartnerCommissionTitleTextView => FindViewById<Android.Widget.TextView>(2131231449);

        private Android.Widget.TextView UnrealizedPartnerCommissionValueTextView => FindViewById<Android.Widget.TextView>(2131231450);

        private Android.Widget.TextView UnrealizedMirroringCommissionTitleTextView => FindViewById<Android.Widget.TextView>(2131231446);

        private Android.Widget.TextView UnrealizedMirroringCommissionValueTextView => FindViewById<Android.Widget.TextView>(2131231447);

        private Android.Widget.TextView GrossRealizedPnLTitleTextView => FindViewById<Android.Widget.TextView>(2131231437);

        private Android.Widget.TextView GrossRealizedPnLValueTextView => FindViewById<Android.Widget.TextView>(2131231438);

        private Android.Widget.TextView NetRealizedPnLTitleTextView => FindViewById<Android.Widget.TextView>(2131231440);

        private Android.Widget.TextView NetRealizedPnLValueTextView => FindViewById<Android.Widget.TextView>(2131231441);
    }
}
