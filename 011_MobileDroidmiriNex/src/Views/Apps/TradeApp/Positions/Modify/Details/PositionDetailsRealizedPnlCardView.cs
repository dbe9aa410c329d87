/*
 * Shows a position's realized profit and loss card: swaps, broker, partner and mirroring
 * commissions, and the gross and net realized amounts. Every value text is bound to the view
 * model, and so are the swaps, gross and net titles. The header and the commission titles are
 * localized strings set in Localize. Two ConstraintLayout groups let the view model hide the swaps
 * row and the commissions block, each as a unit. Child views are found by id on every property
 * read.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.Modify.Details
{
    /// <summary>
    /// The Register name is the Java type name Android uses to create this view from layout XML.
    /// </summary>
    [Register("ctrader.PositionDetailsRealizedPnlCardView")]
    public class PositionDetailsRealizedPnlCardView : BindableView<PositionDetailsRealizedPnlCardView, IPositionDetailsProfitCardViewModel>
    {
        /// <summary>
        /// This is the inflater's (Context, IAttributeSet) constructor; attributeSet defaults to
        /// null for creation from code.
        /// </summary>
        public PositionDetailsRealizedPnlCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.cardTitleView);

        private TextView RealizedSwapsTitle => FindViewById<TextView>(Resource.Id.realizedSwapsTitle);

        private TextView RealizedSwapsValue => FindViewById<TextView>(Resource.Id.realizedSwapsValue);

        /// <summary>
        /// The resource ids here (realizedCommissions…) differ from the property names, and only
        /// the ids have to match the layout.
        /// </summary>
        private TextView RealizedBrokerCommissionTitle => FindViewById<TextView>(Resource.Id.realizedCommissionsTitle);

        private TextView RealizedBrokerCommissionValue => FindViewById<TextView>(Resource.Id.realizedCommissionsValue);

        private TextView RealizedPartnerCommissionTitle => FindViewById<TextView>(Resource.Id.realizedPartnerCommissionsTitle);

        private TextView RealizedPartnerCommissionValue => FindViewById<TextView>(Resource.Id.realizedPartnerCommissionsValue);

        /// <summary>
        /// This row is labelled as the mirroring commission, but its value is bound to
        /// FollowerCommission in the view model.
        /// </summary>
        private TextView RealizedMirroringCommissionTitle => FindViewById<TextView>(Resource.Id.realizedMirroringCommissionTitle);

        private TextView RealizedMirroringCommissionValue => FindViewById<TextView>(Resource.Id.realizedMirroringCommissionValue);

        private TextView GrossRealizedPnLTitle => FindViewById<TextView>(Resource.Id.grossRealizedPnLTitle);

        private TextView GrossRealizedPnLValue => FindViewById<TextView>(Resource.Id.grossRealizedPnLValue);

        private TextView NetRealizedPnLTitle => FindViewById<TextView>(Resource.Id.netRealizedPnLTitle);

        private TextView NetRealizedPnLValue => FindViewById<TextView>(Resource.Id.netRealizedPnLValue);

        /// <summary>
        /// Each group hides or shows all the views it references at once; which views those are is
        /// set in the layout, not here.
        /// </summary>
        private Group SwapsGroup => FindViewById<Group>(Resource.Id.swapsGroup);

        private Group CommissionsAndFeesGroup => FindViewById<Group>(Resource.Id.commissionsAndFeesGroup);

        protected override int LayoutId => Resource.Layout.view_position_details_realized_pnl;

        protected override void CreateBindings(BindingDescriptionSet<PositionDetailsRealizedPnlCardView, IPositionDetailsProfitCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Each value view shows one view-model property as text; for example, Swap fills the
            // swaps value and NetProfit fills the net value.
            bindingSet.BindText(RealizedSwapsValue, model => model.Swap)
                      .BindText(RealizedBrokerCommissionValue, model => model.BrokerCommission)
                      .BindText(RealizedPartnerCommissionValue, model => model.PartnerCommission)
                      .BindText(RealizedMirroringCommissionValue, model => model.FollowerCommission)
                      .BindText(GrossRealizedPnLValue, model => model.GrossProfit)
                      .BindText(NetRealizedPnLValue, model => model.NetProfit)
                      .BindVisibility(SwapsGroup, model => model.IsSwapVisible)
                      .BindVisibility(CommissionsAndFeesGroup, model => model.IsCommissionsVisible);

            bindingSet.BindVisibility(SwapsGroup, vm => vm.IsSwapVisible)
                      .BindVisibility(CommissionsAndFeesGroup, vm => vm.IsCommissionsVisible);

            // These titles are bound, so the view model can reword them. The gross and net titles
            // are also written in Localize, and whichever of the two sets the text last is what
            // shows.
            bindingSet.BindText(RealizedSwapsTitle, vm => vm.RealizedSwapsTitle)
                      .BindText(GrossRealizedPnLTitle, vm => vm.GrossProfitTitle)
                      .BindText(NetRealizedPnLTitle, vm => vm.NetProfitTitle);
        }

        /// <summary>
        /// The swaps title is not set here; its text comes only from the RealizedSwapsTitle
        /// binding.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardTitleView.Text = MobileStrings.RealizedPL;
            RealizedBrokerCommissionTitle.Text = MobileStrings.RealizedBrokerCommission;
            RealizedPartnerCommissionTitle.Text = MobileStrings.RealizedPartnerCommissions;
            RealizedMirroringCommissionTitle.Text = MobileStrings.RealizedMirroringCommission;
            // This text stays only until the GrossProfitTitle binding next writes the same view.
            GrossRealizedPnLTitle.Text = MobileStrings.DealDetails_GrossRealPL;
            NetRealizedPnLTitle.Text = MobileStrings.DealDetails_NetRealPL;
        }
    }
}
