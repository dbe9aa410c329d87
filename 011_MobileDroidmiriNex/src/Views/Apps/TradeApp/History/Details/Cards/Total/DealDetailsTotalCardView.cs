/*
 * Renders the summary card at the top of a deal's details: symbol name and description, volume,
 * quantity and direction, bound to an IDealDetailsTotalCardViewModel. The trade side in Direction
 * feeds three bindings at once: the arrow image through a converter, the header background colour,
 * and the card border colour. Volume can be hidden by a view-model flag, while quantity and
 * direction have no visibility binding. Localize sets only the three row titles, as the symbol
 * texts come from the view model.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using Core.Binding.BindingContext;
using Google.Android.Material.Card;
using Common.Domain.Traders;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Extensions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Total;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History.Details.Cards.Total
{
    [global::Android.Runtime.Register("ctrader.DealDetailsTotalCardView")]
    public class DealDetailsTotalCardView
        : BindableView<DealDetailsTotalCardView, IDealDetailsTotalCardViewModel>
    {
        /// <summary>
        /// Takes an optional attribute set so the view can be built from code or inflated from XML.
        /// </summary>
        public DealDetailsTotalCardView(Context context, IAttributeSet attributeSet = null) : base(context, attributeSet)
        {
        }

        

        protected override int LayoutId => Resource.Layout.cardview_totalview;

        

        protected override void CreateBindings(BindingDescriptionSet<DealDetailsTotalCardView, IDealDetailsTotalCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            
            // Both colour bindings turn the trade side into a colour with the view itself in hand.
            // The header goes from side to a colour resource id and then to a Material theme
            // colour. The border takes the colour straight from ToColor and wraps it in
            // ColorStateList.ValueOf, so every view state gets that one colour.
            bindingSet
                .BindText(VolumeValue, model => model.Volume)
                .BindText(QuantityValue, model => model.Quantity)
                .BindText(DirectionValue, model => model.DirectionString)
                .BindText(SymbolTitleTextView, model => model.SymbolName)
                .BindText(SymbolDescriptionTextView, model => model.SymbolDescription)
                .BindVisibility(VolumeContainer, model => model.IsVolumeVisible)
                .BindImageResourceFromId(BuySellArrow,
                    vm => vm.Direction,
                    TradeSideToDealImageIdConverter.Instance)
                .BindOneWay(TitleBackgroundView,
                    (v, value) => v.SetBackgroundColor(v.GetMaterialColor(value.ToColorPositiveOrNegativeId())),
                    vm => vm.Direction)
                .BindOneWay(MaterialCardView,
                    (v, tradeSide) => v.SetStrokeColor(ColorStateList.ValueOf(tradeSide.ToColor(v))),
                    vm => vm.Direction);
        }

        protected override void Localize()
        {
            // Runs the base localization before the card sets its own titles.
            base.Localize();

            VolumeTitle.Text = MobileStrings.Volume;
            QuantityTitle.Text = MobileStrings.Quantity;
            DirectionTitle.Text = MobileStrings.Direction;
        }

        
        /// <summary>
        /// The property name differs from the resource id it reads, SymbolNameTextView.
        /// </summary>
        private TextView SymbolTitleTextView
            => FindViewById<TextView>(Resource.Id.SymbolNameTextView);

        private TextView SymbolDescriptionTextView 
            => FindViewById<TextView>(Resource.Id.SymbolDescriptionTextView);

        private ImageView BuySellArrow => FindViewById<ImageView>(Resource.Id.BuySellArrow);

        private TextView DirectionValue => FindViewById<TextView>(Resource.Id.DirectionValue);

        private TextView DirectionTitle => FindViewById<TextView>(Resource.Id.DealDetailsDirectionTitle);

        /// <summary>
        /// Looked up as a plain View because only its visibility is bound, not its content.
        /// </summary>
        private View VolumeContainer
            => FindViewById<View>(Resource.Id.DealDetailsVolumeContainer);

        private TextView VolumeValue => FindViewById<TextView>(Resource.Id.DealDetailsVolumeValue);

        private TextView VolumeTitle => FindViewById<TextView>(Resource.Id.DealDetailsVolumeTitle);

        private TextView QuantityValue => FindViewById<TextView>(Resource.Id.DealDetailsTotalQuantity);

        private TextView QuantityTitle => FindViewById<TextView>(Resource.Id.DealDetailedQuantityTitle);

        /// <summary>
        /// Resolves SymbolTitleLayout, the view whose background is painted from the trade side.
        /// </summary>
        private View TitleBackgroundView => FindViewById<View>(Resource.Id.SymbolTitleLayout);

        /// <summary>
        /// Typed as MaterialCardView because the stroke colour binding needs SetStrokeColor.
        /// </summary>
        private MaterialCardView MaterialCardView => FindViewById<MaterialCardView>(Resource.Id.MaterialCardView);
    }
}
