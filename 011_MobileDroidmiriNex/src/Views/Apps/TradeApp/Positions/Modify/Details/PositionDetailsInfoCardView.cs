/*
 * Shows the info card in a position's details: position id, symbol, quantity, created time, entry
 * price, status, direction and last modified time. LayoutId supplies the layout to inflate.
 * Localize writes the fixed row titles from localized strings. CreateBindings ties each value
 * text, plus the symbol and quantity titles, to IPositionDetailsInfoCardViewModel. Every child
 * view is found with FindViewById on each access rather than held in a field.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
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
    /// Registers the class under this Java name, so a layout XML can declare the card directly as a
    /// custom view element.
    /// </summary>
    [Register("mirinex.PositionDetailsInfoCardView")]
    public class PositionDetailsInfoCardView : BindableView<PositionDetailsInfoCardView, IPositionDetailsInfoCardViewModel>
    {
        /// <summary>
        /// The Context plus IAttributeSet signature is the one Android calls when it inflates the
        /// view from XML. attributeSet defaults to null so the view can also be created in code.
        /// </summary>
        public PositionDetailsInfoCardView(Context context, IAttributeSet attributeSet = null)
                    : base(context, attributeSet)
        {
        }

        protected override int LayoutId => Resource.Layout.PositionDetailsInfoCardView;

        /// <summary>
        /// Only titles that never change are set here. The symbol and quantity titles are not set;
        /// they come from the view model through bindings. Each ! assumes the id is present in the
        /// inflated layout, otherwise setting Text throws.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();
            CardHeaderView!.Text = MobileStrings.Info;
            PositionIdTitle!.Text = MobileStrings.PositionID;
            CreatedTimeTitle!.Text = MobileStrings.CreatedTime;
            EntryPriceTitle!.Text = MobileStrings.EntryPrice;
            StatusTitle!.Text = MobileStrings.Status;
            DirectionTitle!.Text = MobileStrings.CurrentDirection;
            LastModifiedTitle!.Text = MobileStrings.LastModifiedTime;
        }

        protected override void CreateBindings(BindingDescriptionSet<PositionDetailsInfoCardView, IPositionDetailsInfoCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // Each value TextView gets its own text binding to one view model property.
            // SymbolTitle and CurrentQuantityTitle are bound instead of localized, so their
            // wording is decided by the view model. DirectionValue shows TradeSide and
            // CreatedTimeValue shows OpenDateTime, so screen labels and property names differ.
            bindingSet.BindText(PositionIdValue, vm => vm.PositionIdString).BindText(SymbolValue, vm => vm.SymbolName)
                      .BindText(SymbolTitle, vm => vm.SymbolTitle)
                      .BindText(CurrentQuantityValue, vm => vm.Quantity)
                      .BindText(CurrentQuantityTitle, vm => vm.QuantityTitle)
                      .BindText(CreatedTimeValue, vm => vm.OpenDateTime).BindText(EntryPriceValue, vm => vm.EntryPrice)
                      .BindText(StatusValue, vm => vm.Status).BindText(DirectionValue, vm => vm.TradeSide)
                      .BindText(LastModifiedValue, vm => vm.LastUpdateDateTime);
        }

        /// <summary>
        /// Each accessor below calls FindViewById on every read, against the layout inflated from
        /// LayoutId.
        /// </summary>
        private TextView? CardHeaderView => FindViewById<TextView?>(Resource.Id.CardHeader);

        private TextView? PositionIdTitle => FindViewById<TextView?>(Resource.Id.PositionIdTitle);

        private TextView? PositionIdValue => FindViewById<TextView?>(Resource.Id.PositionIdValue);

        private TextView? SymbolValue => FindViewById<TextView?>(Resource.Id.SymbolValue);

        private TextView? SymbolTitle => FindViewById<TextView?>(Resource.Id.SymbolTitle);

        private TextView? CurrentQuantityTitle => FindViewById<TextView?>(Resource.Id.CurrentQuantityTitle);

        private TextView? CurrentQuantityValue => FindViewById<TextView?>(Resource.Id.CurrentQuantityValue);

        private TextView? CreatedTimeTitle => FindViewById<TextView?>(Resource.Id.CreatedTimeTitle);

        private TextView? CreatedTimeValue => FindViewById<TextView?>(Resource.Id.CreatedTimeValue);

        private TextView? EntryPriceTitle => FindViewById<TextView?>(Resource.Id.EntryPriceTitle);

        private TextView? EntryPriceValue => FindViewById<TextView?>(Resource.Id.EntryPriceValue);

        private TextView? StatusTitle => FindViewById<TextView?>(Resource.Id.StatusTitle);

        private TextView? StatusValue => FindViewById<TextView?>(Resource.Id.StatusValue);

        private TextView? DirectionTitle => FindViewById<TextView?>(Resource.Id.DirectionTitle);

        private TextView? DirectionValue => FindViewById<TextView?>(Resource.Id.DirectionValue);

        private TextView? LastModifiedTitle => FindViewById<TextView?>(Resource.Id.LastModifiedTitle);

        private TextView? LastModifiedValue => FindViewById<TextView?>(Resource.Id.LastModifiedValue);
    }
}
