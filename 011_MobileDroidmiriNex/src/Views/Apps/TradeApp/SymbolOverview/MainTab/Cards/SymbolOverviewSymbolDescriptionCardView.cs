/*
 * Shows a symbol's description card: a logo image from raw bytes, a flag that controls whether the
 * logo is visible, and HTML description text. The HTML goes through this view's own Html property,
 * bound to DescriptionHtml. The setter of that property forwards the text to the inner
 * HtmlTextView and then tells the surrounding ExpandableContainer that its content height changed.
 * Only the XML constructor exists, so this card is built from layout inflation.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    [Register("ctrader.SymbolOverviewSymbolDescriptionCardView")]
    public class SymbolOverviewSymbolDescriptionCardView : BindableView<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel>
    {
        public SymbolOverviewSymbolDescriptionCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.SymbolOverview_SymbolDescription_CardView; }
        }

        /// <summary>
        /// The view itself is the binding target here so that every HTML update also refreshes the
        /// expandable container. Binding the HtmlTextView directly would skip that step.
        /// </summary>
        public string Html
        {
            get { return HtmlTextView.Html; }
            set
            {
                HtmlTextView.Html = value;
                // Runs after the new HTML is assigned, so the container can react to the inner
                // view's changed content height; without it the container would keep its old
                // height.
                HtmlTextViewExpandableContainer.OnInnerViewHeightChanged();
            }
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SymbolOverviewSymbolDescriptionCardView, ISymbolOverviewSymbolDescriptionCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);
            // The logo's bytes and its visibility come from two separate view-model members, so
            // visibility does not depend on whether image data is present.
            bindingSet.BindImageFromByteArray(SymbolLogoImageView, vm => vm.ImageByteArray);
            bindingSet.BindVisibility(SymbolLogoImageView, vm => vm.IsImageVisible);
            bindingSet.BindProperty(this, v => v.Html, vm => vm.DescriptionHtml);
        }

        protected override void Localize()
        {
            base.Localize();
            TitleTextView.Text = MobileStrings.SymbolDescription;
        }

        private TextView TitleTextView => FindViewById<TextView>(Resource.Id.TitleTextView);
        private Android.Widget.ImageView SymbolLogoImageView => FindViewById<Android.Widget.ImageView>(Resource.Id.SymbolLogoImageView);
        private ExpandableContainer HtmlTextViewExpandableContainer => FindViewById<ExpandableContainer>(Resource.Id.HtmlTextViewExpandableContainer);
        private Views.Controls.HtmlTextView.HtmlTextView HtmlTextView => FindViewById<Views.Controls.HtmlTextView.HtmlTextView>(Resource.Id.HtmlTextView);
    }
}
