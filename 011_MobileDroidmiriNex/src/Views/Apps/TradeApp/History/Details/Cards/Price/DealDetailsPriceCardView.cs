/*
 * Shows the price section of a deal's details: the view model supplies formatted opening, closing,
 * spot and entry prices, their sources and their opposite values, plus a flag for each price row.
 * CreateBindings ties those strings, flags and the entry price click command to views in the
 * card's layout. Localize fills the fixed row titles from localized strings. Every view is looked
 * up by id each time its property is read.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.ViewModels.DealDetails.Price;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Extensions;
using Mobile.LocalizedStrings;
using Core.Binding.Bindings;
using Core.Binding.Core;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Price
{
    /// <summary>
    /// Registers the Java peer under a fixed name made of the string prefix and the class name, so
    /// layout XML can refer to this view by that name.
    /// </summary>
    [Register("ctrader." + nameof(DealDetailsPriceCardView))]
    public class DealDetailsPriceCardView : BindableView<DealDetailsPriceCardView, IDealDetailsPriceCardViewModel>
    {
        /// <summary>
        /// This two-argument signature matches the constructor Android calls when inflating the
        /// view from XML. The null default lets code create the card without attributes.
        /// </summary>
        public DealDetailsPriceCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        /// <summary>
        /// The properties below look up their ids in this layout resource. If an id is renamed in
        /// the layout but not here, FindViewById returns null and the binding or Text assignment
        /// gets a null view.
        /// </summary>
        protected override int LayoutId => Resource.Layout.DealDetailsPriceCardView;

        /// <summary>
        /// Each property calls FindViewById on every read instead of caching the result. The lookup
        /// is therefore repeated in CreateBindings and again in Localize.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.PriceTitleLabel);
        private TextView EntryPriceTitleTextView => FindViewById<TextView>(Resource.Id.EntryPriceTitleLabel);
        private TextView EntryPriceSourceTextView => FindViewById<TextView>(Resource.Id.EntryPriceSourceTextView);
        private TextView EntryPriceValueTextView => FindViewById<TextView>(Resource.Id.EntryPriceValueTextView);
        private TextView OppositeEntryPriceValueTextView => FindViewById<TextView>(Resource.Id.OppositeEntryPriceValueTextView);
        
        private TextView OpeningPriceTitleTextView => FindViewById<TextView>(Resource.Id.OpeningPriceTitleLabel);
        private TextView OpeningPriceValueTextView => FindViewById<TextView>(Resource.Id.OpeningPriceValueTextView);
        
        private TextView ClosingPriceTitleTextView => FindViewById<TextView>(Resource.Id.ClosingPriceTitleLabel);
        private TextView ClosingPriceSourceTextView => FindViewById<TextView>(Resource.Id.ClosingPriceSourceTextView);
        private TextView ClosingPriceValueTextView => FindViewById<TextView>(Resource.Id.ClosingPriceValueTextView);
        private TextView OppositeClosingPriceTextView => FindViewById<TextView>(Resource.Id.OppositeClosingPriceValueTextView);
        
        private TextView SpotPriceTitleTextView => FindViewById<TextView>(Resource.Id.SpotPriceTitleLabel);
        private TextView SpotPriceSourceTextView => FindViewById<TextView>(Resource.Id.SpotPriceSourceTextView);
        private TextView SpotPriceValueTextView => FindViewById<TextView>(Resource.Id.SpotPriceValueTextView);
        private TextView OppositeSpotPriceValueTextView => FindViewById<TextView>(Resource.Id.OppositeSpotPriceValueTextView);
        
        /// <summary>
        /// A ConstraintLayout Group applies its visibility to every view the layout lists in it.
        /// One bound flag can therefore show or hide a whole price row.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.Group SpotPriceGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.SpotPriceGroup);
        private AndroidX.ConstraintLayout.Widget.Group EntryPriceGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.EntryPriceGroup);
        private AndroidX.ConstraintLayout.Widget.Group ClosingPriceGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.ClosingPriceGroup);
        private AndroidX.ConstraintLayout.Widget.Group OpeningPriceGroup => FindViewById<AndroidX.ConstraintLayout.Widget.Group>(Resource.Id.OpeningPriceGroup);

        protected override void CreateBindings(BindingDescriptionSet<DealDetailsPriceCardView, IDealDetailsPriceCardViewModel> bindingSet)
        {
            // Base bindings are registered first, and the card's own bindings are then added to
            // the same set.
            base.CreateBindings(bindingSet);

            // Each value view mirrors a formatted string property of the view model. The view does
            // no formatting of its own.
            bindingSet.BindText(OpeningPriceValueTextView,
                model => model.OpeningPrice);
            
            bindingSet.BindText(ClosingPriceSourceTextView,
                model => model.ClosingPriceSource);
            
            bindingSet.BindText(ClosingPriceValueTextView,
                model => model.ClosingPrice);
            
            bindingSet.BindText(OppositeClosingPriceTextView,
                model => model.OppositeClosingPrice);
            
            bindingSet.BindText(SpotPriceSourceTextView,
                model => model.ClosingPriceSource);
            
            bindingSet.BindText(SpotPriceValueTextView,
                model => model.SpotPrice);
            
            bindingSet.BindText(OppositeSpotPriceValueTextView,
                model => model.OppositeClosingPrice);
            
            bindingSet.BindText(EntryPriceSourceTextView,
                model => model.EntryPriceSource);
            
            bindingSet.BindText(EntryPriceValueTextView,
                model => model.EntryPrice);
            
            bindingSet.BindText(OppositeEntryPriceValueTextView,
                model => model.OppositeEntryPrice);
            
            // Each price row is shown or hidden as a unit by its own view model flag. The four
            // flags are independent, so any mix of rows can be visible.
            bindingSet.BindVisibility(SpotPriceGroup,
                model => model.IsSpotPriceVisible);
            
            bindingSet.BindVisibility(EntryPriceGroup,
                model => model.IsEntryPriceVisible);
            
            bindingSet.BindVisibility(ClosingPriceGroup,
                model => model.IsClosingPriceVisible);
            
            bindingSet.BindVisibility(OpeningPriceGroup,
                model => model.IsOpeningPriceVisible);
            
            // Tapping the entry price value runs the view model's command. This is the only click
            // binding in the card.
            bindingSet.BindClick(EntryPriceValueTextView,
                model => model.EntryPriceClickCommand);
        }

        /// <summary>
        /// Titles are fixed text, so they are set directly from localized strings rather than
        /// bound. Source and value text is left to the bindings.
        /// </summary>
        protected override void Localize()
        {
            base.Localize();

            CardTitleView.Text = MobileStrings.Price;
            OpeningPriceTitleTextView.Text = MobileStrings.OpeningPrice;
            ClosingPriceTitleTextView.Text = MobileStrings.ClosingPrice;
            SpotPriceTitleTextView.Text = MobileStrings.SpotPrice;
            EntryPriceTitleTextView.Text = MobileStrings.EntryPrice;
        }
    }
}
