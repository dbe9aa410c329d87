/*
 * Shows the volume section of a deal's details, bound to an IDealDetailsVolumeCardViewModel. The
 * quantity rows for filled, opening and requested size take both title and value from the view
 * model. The USD volume and client buys/sells rows take fixed titles from MobileStrings in
 * Localize, and only their values are bound. Three flags decide what is shown: one for the USD
 * volume group, one for the buys/sells group and value fields, and one for the requested size row.
 * Every view is found by resource id through an expression property on each read.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.DealDetails.Volume;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Volume
{
    [global::Android.Runtime.Register("ctrader.DealDetailsVolumeCardView")]
    public class DealDetailsVolumeCardView : BindableView<
        DealDetailsVolumeCardView,
        IDealDetailsVolumeCardViewModel>
    {
        public DealDetailsVolumeCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        

        /// <summary>
        /// The layout must define all ids used below, including both ConstraintLayout Groups.
        /// </summary>
        protected override int LayoutId => Resource.Layout.cardview_deal_details_volume;

        

        protected override void CreateBindings(
            BindingDescriptionSet<DealDetailsVolumeCardView, IDealDetailsVolumeCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The three quantity titles are bound rather than localized, so their wording can
            // change with the deal as the view model decides. AreBuySellFieldsVisible drives
            // ClientBuysSellsGroup and also the buys and sells value fields directly, so the group
            // and both fields switch together on that one flag. The requested size title and value
            // are bound one by one to IsRequestedSizeVisible because that row has no group.
            bindingSet
                .BindText(FilledQuantityTitleTextView, model => model.FilledSizeTitle)
                .BindText(OpeningQuantityTitleTextView, model => model.OpeningSizeTitle)
                .BindText(RequestedQuantityTitleTextView, model => model.RequestedSizeTitle)
                .BindText(FilledQuantityValueTextView, model => model.FilledSizeValue)
                .BindText(OpeningQuantityValueTextView, model => model.OpeningSizeValue)
                .BindText(RequestedQuantityValueTextView, model => model.RequestedSizeValue)
                .BindText(ClosingUsdVolumeValueTextView, model => model.ClosingUsdVolume)
                .BindText(FilledUsdVolumeValueTextView, model => model.FilledUsdVolume)
                .BindText(ClientBuysValueTextView, model => model.ClientBuysVolume)
                .BindText(ClientSellsValueTextView, model => model.ClientSellsVolume)
                .BindVisibility(UsdVolumesGroup, model => model.AreUsdVolumesVisible)
                .BindVisibility(ClientBuysSellsGroup, model => model.AreBuySellFieldsVisible)
                .BindVisibility(RequestedQuantityTitleTextView, model => model.IsRequestedSizeVisible)
                .BindVisibility(RequestedQuantityValueTextView, model => model.IsRequestedSizeVisible)
                .BindVisibility(ClientBuysValueTextView, model => model.AreBuySellFieldsVisible)
                .BindVisibility(ClientSellsValueTextView, model => model.AreBuySellFieldsVisible);
        }

        protected override void Localize()
        {
            // The base localization runs first, then only titles that do not come from bindings
            // are set.
            base.Localize();

            CardTitleView.Text = MobileStrings.Volume;
            // The closing USD value is bound to ClosingUsdVolume, but its row is hidden only by
            // UsdVolumesGroup, not by a separate flag.
            ClosingUsdVolumeTitleTextView.Text = MobileStrings.DealDetails_ClosingUSDVolume;
            FilledUsdVolumeTitleTextView.Text = MobileStrings.FilledUSDVolume;
            ClientBuysTitleTextView.Text = MobileStrings.ClientBuys;
            ClientSellsTitleTextView.Text = MobileStrings.ClientSells;
        }

        /// <summary>
        /// Each property below calls FindViewById on every access, so no view reference is kept
        /// between reads.
        /// </summary>
        private TextView CardTitleView => FindViewById<TextView>(Resource.Id.CardTitleView);

        private TextView FilledQuantityTitleTextView => FindViewById<TextView>(Resource.Id.FilledQuantityTitleTextView);
        
        private TextView FilledQuantityValueTextView => FindViewById<TextView>(Resource.Id.FilledQuantityValueTextView);
        
        private TextView OpeningQuantityTitleTextView => FindViewById<TextView>(Resource.Id.OpeningQuantityTitleTextView);

        private TextView OpeningQuantityValueTextView => FindViewById<TextView>(Resource.Id.OpeningQuantityValueTextView);
        
        private TextView ClosingUsdVolumeTitleTextView => FindViewById<TextView>(Resource.Id.ClosingUsdVolumeTitleTextView);
        
        private TextView ClosingUsdVolumeValueTextView => FindViewById<TextView>(Resource.Id.ClosingUsdVolumeValueTextView);

        /// <summary>
        /// Its text and visibility both come from the view model, so this title is not set in
        /// Localize.
        /// </summary>
        private TextView RequestedQuantityTitleTextView
            => FindViewById<TextView>(Resource.Id.RequestedQuantityTitleTextView);
        
        private TextView RequestedQuantityValueTextView => FindViewById<TextView>(Resource.Id.RequestedQuantityValueTextView);
        
        private TextView FilledUsdVolumeTitleTextView => FindViewById<TextView>(Resource.Id.FilledUsdVolumeTitleTextView);
         
        private TextView FilledUsdVolumeValueTextView => FindViewById<TextView>(Resource.Id.FilledUsdVolumeValueTextView);
        
        private TextView ClientBuysTitleTextView => FindViewById<TextView>(Resource.Id.ClientBuysTitleTextView);
        
        private TextView ClientBuysValueTextView => FindViewById<TextView>(Resource.Id.ClientBuysValueTextView);
        
        private TextView ClientSellsTitleTextView => FindViewById<TextView>(Resource.Id.ClientSellsTitleTextView);
        
        private TextView ClientSellsValueTextView => FindViewById<TextView>(Resource.Id.ClientSellsValueTextView);
        
        /// <summary>
        /// Driven by AreBuySellFieldsVisible, the same flag bound to the buys and sells value
        /// fields.
        /// </summary>
        private Group ClientBuysSellsGroup => FindViewById<Group>(Resource.Id.ClientBuysSellsGroup);
        
        /// <summary>
        /// Driven by AreUsdVolumesVisible and has no other binding in this class.
        /// </summary>
        private Group UsdVolumesGroup => FindViewById<Group>(Resource.Id.UsdVolumesGroup);
    }
}
