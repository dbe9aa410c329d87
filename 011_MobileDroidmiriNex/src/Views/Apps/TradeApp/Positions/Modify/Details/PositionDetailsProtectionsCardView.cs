/*
 * Shows a position's protections card: the current stop loss and take profit, each with its
 * distance in pips. The four value texts and both distance titles are bound to the view model. The
 * header and the two current-level titles are fixed localized strings set in Localize. Each child
 * view is found by id on every property read, so no view references are stored in the object.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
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
    [Register("ctrader.PositionDetailsProtectionsCardView")]
    public class PositionDetailsProtectionsCardView : BindableView<PositionDetailsProtectionsCardView, IPositionDetailsProtectionsCardViewModel>
    {
        public PositionDetailsProtectionsCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        private TextView CardHeaderView => FindViewById<TextView>(Resource.Id.cardHeaderView);

        #region Stop Loss

        private TextView StopLossTitle => FindViewById<TextView>(Resource.Id.stopLossTitle);

        private TextView StopLossValue => FindViewById<TextView>(Resource.Id.stopLossValue);

        #endregion

        #region Stop Loss Distance

        /// <summary>
        /// This title gets its text from a binding rather than from Localize, so it changes
        /// whenever StopLossDistancePipsTitle changes.
        /// </summary>
        private TextView StopLossDistanceTitle => FindViewById<TextView>(Resource.Id.stopLossDistanceTitle);

        private TextView StopLossDistanceValue => FindViewById<TextView>(Resource.Id.stopLossDistanceValue);

        #endregion

        #region Take Profit

        private TextView TakeProfitTitle => FindViewById<TextView>(Resource.Id.takeProfitTitle);

        private TextView TakeProfitValue => FindViewById<TextView>(Resource.Id.takeProfitValue);

        #endregion

        #region Take Profit Distance

        /// <summary>
        /// Like the stop loss distance title, this one is filled only by binding.
        /// </summary>
        private TextView TakeProfitDistanceTitle => FindViewById<TextView>(Resource.Id.takeProfitDistanceTitle);

        private TextView TakeProfitDistanceValue => FindViewById<TextView>(Resource.Id.takeProfitDistanceValue);

        #endregion

        /// <summary>
        /// Every id looked up above must exist in this layout; FindViewById returns null for a
        /// missing id, and setting Text on that result in Localize would throw.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_position_details_protections;

        protected override void CreateBindings(BindingDescriptionSet<PositionDetailsProtectionsCardView, IPositionDetailsProtectionsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindText(StopLossValue, vm => vm.StopLoss)
                      .BindText(StopLossDistanceValue, vm => vm.DistanceInPipsForStopLoss)
                      .BindText(TakeProfitValue, vm => vm.TakeProfit)
                      .BindText(TakeProfitDistanceValue, vm => vm.DistanceInPipsForTakeProfit);

            // The distance titles come from the view model, unlike the fixed titles written in
            // Localize.
            bindingSet.BindText(StopLossDistanceTitle, vm => vm.StopLossDistancePipsTitle);

            bindingSet.BindText(TakeProfitDistanceTitle, vm => vm.TakeProfitDistancePipsTitle);
        }

        /// <summary>
        /// The distance titles are left out here because their text comes only from the bindings in
        /// CreateBindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardHeaderView.Text = MobileStrings.Protections;
            StopLossTitle.Text = MobileStrings.CurrentSL;
            TakeProfitTitle.Text = MobileStrings.CurrentTP;
        }
    }
}
