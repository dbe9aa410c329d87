/*
 * A form whose four checkboxes edit the close-filter criteria of ICloseFilteredPositionsViewModel:
 * buy and sell for direction, and profitable and losing for net P/L. Each checkbox is bound
 * two-way, so ticking a box writes its flag and a change to the flag from the model reticks the
 * box. The header, section labels and checkbox captions are fixed localized strings assigned in
 * Localize rather than bound. The layout comes from LayoutId, and each control is fetched from it
 * by id whenever its property is read. The data context is supplied by the screen that hosts the
 * form.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Util;
using Android.Widget;
using Common.Domain.Localization;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions;
using Core.Binding.BindingContext;
using Core.Binding.Bindings;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Positions.CloseFilteredPositions
{
    /// <summary>
    /// Android knows this class by the registered Java name, so layout XML that inflates this view
    /// has to use that name.
    /// </summary>
    [Android.Runtime.Register("mirinex.CloseFilteredPositionsFormView")]
    public class CloseFilteredPositionsFormView : BindableConstraintView<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel>
    {
        #region Constructors

        /// <summary>
        /// Used when the view is created from code; it passes no attribute set to the base.
        /// </summary>
        public CloseFilteredPositionsFormView(Context context) : base(context, null)
        {
        }

        /// <summary>
        /// Used when the view is inflated from layout XML, which supplies the attribute set.
        /// </summary>
        public CloseFilteredPositionsFormView(Context context, IAttributeSet attributeSet) : base(context, attributeSet)
        {
        }

        #endregion

        #region Controls

        /// <summary>
        /// These lookups need the layout from LayoutId to be inflated first, or FindViewById finds
        /// nothing.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.HeaderTextView);
        private TextView DirectionTextView => FindViewById<TextView>(Resource.Id.DirectionTextView);
        private CheckBox BuyCheckBox => FindViewById<CheckBox>(Resource.Id.BuyCheckBox);
        private CheckBox SellCheckBox => FindViewById<CheckBox>(Resource.Id.SellCheckBox);
        private TextView NetPlTextView => FindViewById<TextView>(Resource.Id.NetPlTextView);
        private CheckBox ProfitableCheckBox => FindViewById<CheckBox>(Resource.Id.ProfitableCheckBox);
        private CheckBox LosingCheckBox => FindViewById<CheckBox>(Resource.Id.LosingCheckBox);

        #endregion

        protected override int LayoutId => Resource.Layout.CloseFilteredPositionsFormView;

        protected override void CreateBindings(BindingDescriptionSet<CloseFilteredPositionsFormView, ICloseFilteredPositionsViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Buy and Sell are separate flags, and this view lets both be ticked or both be
            // cleared; any rule about which combinations are allowed is up to the view model.
            bindingSet.BindChecked(BuyCheckBox, model => model.IsBuyTradeSideSelected, BindingMode.TwoWay, null);
            bindingSet.BindChecked(SellCheckBox, model => model.IsSellTradeSideSelected, BindingMode.TwoWay, null);
            // Profitable and Losing follow the same pattern as the direction pair: two independent
            // two-way flags.
            bindingSet.BindChecked(ProfitableCheckBox, model => model.IsNetPnLProfitableSelected, BindingMode.TwoWay, null);
            bindingSet.BindChecked(LosingCheckBox, model => model.IsNetPnLLosingSelected, BindingMode.TwoWay, null);
        }

        protected override void Localize()
        {
            base.Localize();

            // Assigning CheckBox.Text sets the caption shown next to each box, so the boxes need
            // no separate labels.
            HeaderTextView.Text = MobileStrings.CloseFilteredPositionsViewModel_ClosePositionsThatMatchTheFollowingCriteria;
            DirectionTextView.Text = MobileStrings.Direction;
            BuyCheckBox.Text = MobileStrings.Buy;
            SellCheckBox.Text = MobileStrings.Sell;
            NetPlTextView.Text = MobileStrings.NetPL;
            ProfitableCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Profitable;
            LosingCheckBox.Text = MobileStrings.CloseFilteredPositionsViewModel_Losing;
        }
    }
}
