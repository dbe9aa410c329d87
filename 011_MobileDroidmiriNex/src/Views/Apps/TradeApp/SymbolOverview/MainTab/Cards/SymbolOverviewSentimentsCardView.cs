/*
 * Shows the market-sentiment card for a symbol. The view model's sell and buy percentages feed the
 * left and right sides of a TwoSidePercentageControl. The layout comes from LayoutId, and Localize
 * sets the card title. Both constructors are present, so the card can be built from code or from
 * XML.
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
    [Register("ctrader.SymbolOverviewSentimentsCardView")]
    public sealed class SymbolOverviewSentimentsCardView : BindableView<SymbolOverviewSentimentsCardView, ISymbolOverviewSentimentsCardViewModel>
	{
        public SymbolOverviewSentimentsCardView(Context context) : base(context, null)
        {
        }

        public SymbolOverviewSentimentsCardView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId
        {
            get { return Resource.Layout.SymbolOverview_Sentiment_CardView; }
        }

        protected override void CreateBindings(Core.Binding.BindingContext.BindingDescriptionSet<SymbolOverviewSentimentsCardView, ISymbolOverviewSentimentsCardViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // Sell is mapped to the left side and buy to the right, so swapping these two lines
            // would mirror the displayed split.
            bindingSet.BindProperty(TwoSidePercentageControl, c => c.LeftPercentage, vm => vm.SellPercentage);
            bindingSet.BindProperty(TwoSidePercentageControl, c => c.RightPercentage, vm => vm.BuyPercentage);
        }
		
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.Chart_MarketSentiment;
		}
		
        private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.CardTitleTextView);
        private TwoSidePercentageControl TwoSidePercentageControl => FindViewById<TwoSidePercentageControl>(Resource.Id.TwoSidePercentageControl);
    }
}
