/*
 * Shows a market-sentiment card as a two-sided percentage bar fed from the view model. The sell
 * percentage drives the left side and the buy percentage the right, each through its own property
 * binding, and Localize sets the card title.
 */
using Android.Content;
using Android.Util;
using Android.Widget;
using Core.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
using AndroidX.ConstraintLayout.Widget;
using CoreBinding = Mobile.Droid.miriNex.CoreBinding;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
	[global::Android.Runtime.Register("ctrader.SymbolInfoSentimentsCardView")]
	public class SymbolInfoSentimentsCardView
		: BindableView<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel>
	{
		private TextView CardTitleTextView => FindViewById<TextView>(Resource.Id.ctrader_view_card_base_card_title_text_view);
		private TwoSidePercentageControl TwoSidePercentageControl => FindViewById<TwoSidePercentageControl>(Resource.Id.ctrader_symbol_info_card_sentiments_content_two_side_percentage);

		public SymbolInfoSentimentsCardView(Context context)
			: this(context, null)
		{
		}
		public SymbolInfoSentimentsCardView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		protected override int LayoutId => Resource.Layout.ctrader_view_card_symbol_sentiments;

		protected override void CreateBindings(BindingDescriptionSet<SymbolInfoSentimentsCardView, ISymbolOverviewSentimentsCardViewModel> bindingSet)
		{
			base.CreateBindings(bindingSet);
			// Sell maps to the left and buy to the right; swapping these view-model properties
			// would reverse the bar, so that 70 percent sellers would show on the buy side.
			bindingSet.BindProperty(TwoSidePercentageControl, control => control.LeftPercentage, vm => vm.SellPercentage);
			bindingSet.BindProperty(TwoSidePercentageControl, control => control.RightPercentage, vm => vm.BuyPercentage);
		}
		protected override void Localize()
		{
			base.Localize();
			CardTitleTextView.Text = MobileStrings.Chart_MarketSentiment;
		}
	}
}
